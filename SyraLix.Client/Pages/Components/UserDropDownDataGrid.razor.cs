/*
 * Shows users in a single-choice Radzen drop-down grid whose values are string Ids and whose
 * display text is each item's Name. Rows are loaded on demand through LoadData into Objects and
 * ObjectsCount. Value is passed one way with no ValueChanged, so a choice reaches the base class
 * only through OnObjectChange. When Required is set, a required validator tied to the grid by Name
 * is rendered after it.
 */
using SyraLix.Shared.Models;
using Microsoft.AspNetCore.Components;
using System.Linq.Expressions;

namespace SyraLix.Client.Pages.Components
{
    public class UserDropDownDataGrid : UserDropDownDataGridBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<Radzen.Blazor.RadzenDropDownDataGrid<string>>(0);
            __builder.AddComponentParameter(1, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<object>((object)this.SelectedObjectId));
            // The grid calls LoadData with its filter and paging state; IsLoading, Objects and
            // ObjectsCount below are what it displays in return.
            __builder.AddComponentParameter(2, "LoadData", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Radzen.LoadDataArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Radzen.LoadDataArgs>((object)this, new System.Func<Radzen.LoadDataArgs, System.Threading.Tasks.Task>(this.LoadData))));
            __builder.AddComponentParameter(3, "AllowFiltering", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
            __builder.AddComponentParameter(4, "AllowClear", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(this.AllowClear));
            __builder.AddComponentParameter(5, "IsLoading", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(this.IsLoading));
            __builder.AddComponentParameter(6, "Data", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.IEnumerable>((System.Collections.IEnumerable)this.Objects));
            // Count is the total number of matches, not the size of the page, so the grid can page
            // past the rows currently in Objects.
            __builder.AddComponentParameter(7, "Count", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(this.ObjectsCount));
            __builder.AddComponentParameter(8, "TextProperty", "Name");
            __builder.AddComponentParameter(9, "Name", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(this.Name));
            // Id is the property stored as the value, which matches the grid's string value type.
            __builder.AddComponentParameter(10, "ValueProperty", "Id");
            __builder.AddComponentParameter(11, "Placeholder", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(this.EntityName));
            __builder.AddComponentParameter(12, "Change", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<object>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<object>((object)this, new System.Func<object, System.Threading.Tasks.Task>(async (object args) => {
                await this.OnObjectChange(args);
                return;
            }))));
            __builder.AddComponentParameter(13, "Class", "w-100");
            __builder.AddComponentParameter(14, "SelectedValue", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<object>((object)this.SelectedValue));
            // Stores the rendered grid in ObjectsGrid; the cast matches the grid's string type
            // argument.
            __builder.AddComponentReferenceCapture(15, __value => {
                this.ObjectsGrid = (Radzen.Blazor.RadzenDropDownDataGrid<string>)__value;
                return;
            });
            __builder.CloseComponent();
            // The validator finds its target through Component = Name, so Name must be set and
            // must match this grid for validation to apply. Popup shows ValidationText as a popup.
            if (Required)
            {
                __builder.OpenComponent<Radzen.Blazor.RadzenRequiredValidator>(16);
                __builder.AddComponentParameter(17, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(this.ValidationText));
                __builder.AddComponentParameter(18, "Component", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(this.Name));
                __builder.AddComponentParameter(19, "Popup", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                __builder.CloseComponent();
            }
        }
    }
}
