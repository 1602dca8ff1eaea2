/*
 * Renders a single-select Radzen dropdown grid over the dictionary items held by
 * DictionaryDropDownDataGridBase, with an Id column and a Name column. Its LoadData handles
 * server-side paging and filtering and its OnObjectChange handles selection, and a popup required
 * validator is added when Required is set. The grid reference captured here is what lets the base
 * class's ReloadData query the server again.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Radzen;
using Radzen.Blazor;

#pragma warning disable BL0005

namespace SyraLix.Client.Pages.Components
{
    public class DictionaryDropDownDataGrid : DictionaryDropDownDataGridBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenDropDownDataGrid<long?>>(0);
            builder.AddAttribute(1, "Value", (object?)SelectedObjectId);
            builder.AddAttribute(2, "LoadData", EventCallback.Factory.Create<LoadDataArgs>(this, LoadData));
            builder.AddAttribute(3, "AllowFiltering", true);
            builder.AddAttribute(4, "AllowClear", AllowClear);
            builder.AddAttribute(5, "IsLoading", IsLoading);
            builder.AddAttribute(6, "Data", Objects);
            builder.AddAttribute(7, "Count", ObjectsCount);
            // TextProperty and ValueProperty name DictionaryItemModel properties by string, so the
            // Name and Id columns below must keep these spellings.
            builder.AddAttribute(8, "TextProperty", "Name");
            builder.AddAttribute(9, "Name", Name);
            builder.AddAttribute(10, "ValueProperty", "Id");
            builder.AddAttribute(11, "Placeholder", EntityName);
            // Change goes through OnObjectChange, which raises SelectedObjectIdChanged so the
            // parent can bind SelectedObjectId both ways.
            builder.AddAttribute(12, "Change", EventCallback.Factory.Create<object>(this, OnObjectChange));
            builder.AddAttribute(13, "Class", "w-100");
            builder.AddAttribute(14, "SelectedValue", (object?)SelectedValue);
            builder.AddAttribute(15, "Columns", (RenderFragment)(columnsBuilder =>
            {
                columnsBuilder.OpenComponent<RadzenDropDownDataGridColumn>(16);
                columnsBuilder.AddAttribute(17, "Property", "Id");
                columnsBuilder.AddAttribute(18, "Title", "Id");
                columnsBuilder.AddAttribute(19, "Width", "100px");
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<RadzenDropDownDataGridColumn>(21);
                columnsBuilder.AddAttribute(22, "Property", "Name");
                columnsBuilder.AddAttribute(23, "Title", "Название");
                columnsBuilder.AddAttribute(24, "Width", "200px");
                columnsBuilder.CloseComponent();
            }));
            // ObjectsGrid is only set once this frame is rendered, so ReloadData does nothing
            // before the first render.
            builder.AddComponentReferenceCapture(25, value => ObjectsGrid = (RadzenDropDownDataGrid<long?>)value);
            builder.CloseComponent();

            // The validator finds its target by Name, so the Name passed to the grid must be
            // unique within the enclosing form.
            if (Required)
            {
                builder.OpenComponent<RadzenRequiredValidator>(26);
                builder.AddAttribute(27, "Text", ValidationText);
                builder.AddAttribute(28, "Component", Name);
                builder.AddAttribute(29, "Popup", true);
                builder.CloseComponent();
            }
        }
    }
}
