/*
 * Shows users in a Radzen drop-down grid that allows several choices, and keeps the chosen user
 * Ids as a List<string> in Values. It follows the dictionary variant, except that Ids are strings,
 * rows are cast to UserInfoModel, and only a checkbox column and a Name column are shown. Rows
 * come through LoadData into Objects and ObjectsCount. The selection flows back into Values by
 * two-way binding, and OnObjectChange runs on each Change.
 */
using SyraLix.Shared.Models;
using Microsoft.AspNetCore.Components;
using Radzen.Blazor;
using System.Linq.Expressions;

namespace SyraLix.Client.Pages.Components
{
    public class UserDropDownDataGridMultiple : UserDropDownDataGridMultipleBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Settings go to a type-inference helper as pairs of sequence number and value.
            // Entries 15 to 17 bind Values two-way, and Name and Id are the text and value
            // properties.
            __Blazor.SyraLix.Client.Pages.Components.UserDropDownDataGridMultiple.TypeInference.CreateRadzenDropDownDataGrid_0<System.Collections.Generic.List<string>>(__builder, 0, 1, Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Radzen.LoadDataArgs>((object)this, new System.Func<Radzen.LoadDataArgs, System.Threading.Tasks.Task>(LoadData)), 2, true, 3, true, 4, true, 5, AllowClear, 6, IsLoading, 7, Objects, 8, ObjectsCount, 9, "Name", 10, Name, 11, "Id", 12, EntityName, 13, "w-100", 14, Microsoft.AspNetCore.Components.EventCallback.Factory.Create<object>((object)this, new System.Func<object, System.Threading.Tasks.Task>(async (object args) =>
            {
                await OnObjectChange(args);
                return;
            })), 15, Values, 16, Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Collections.Generic.List<string>>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<System.Collections.Generic.List<string>>((object)this, new System.Action<System.Collections.Generic.List<string>>((System.Collections.Generic.List<string> __value) => {
                // Takes the list the grid reports as the new Values, which the checkboxes read on
                // the next render.
                Values = __value;
                return;
            }), Values)), 17, (System.Linq.Expressions.Expression<System.Func<System.Collections.Generic.List<string>>>)(() => Values), 18, new Microsoft.AspNetCore.Components.RenderFragment((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
            {
                __builder2.OpenComponent<Radzen.Blazor.RadzenDropDownDataGridColumn>(19);
                __builder2.AddComponentParameter(20, "Width", "60px");
                __builder2.AddComponentParameter(21, "Sortable", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
                __builder2.AddAttribute(22, "Template", (System.MulticastDelegate)(new Microsoft.AspNetCore.Components.RenderFragment<dynamic>((dynamic data) => new Microsoft.AspNetCore.Components.RenderFragment((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) =>
                {
                    __builder3.OpenComponent<Radzen.Blazor.RadzenCheckBox<bool>>(23);
                    __builder3.AddComponentParameter(24, "InputAttributes", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyDictionary<string, object>>((System.Collections.Generic.IReadOnlyDictionary<string, object>)new System.Collections.Generic.Dictionary<string, object> { { "aria-label", (object)"выбрать" } }));
                    __builder3.AddComponentParameter(25, "TriState", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
                    Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __row = __builder3;
                    int __seq = 26;
                    string __field = "Value";
                    bool __value;
                    // A null Values leaves every row unchecked rather than failing.
                    if (Values != null)
                    {
                        System.Collections.Generic.List<string> __typed_source = Values;
                        // List<string>.Contains uses ordinal string equality, so Ids that differ
                        // only in case count as different. Each row must be a UserInfoModel or the
                        // cast throws.
                        __value = __typed_source.Contains(((UserInfoModel)data).Id);
                    }
                    else
                        __value = false;
                    __row.AddComponentParameter(__seq, __field, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(__value));
                    // A checkbox click only passes the row to ObjectsGrid.SelectItem, and the
                    // checked state is recomputed from Values on the next render. ObjectsGrid is
                    // captured after the first render, before any click.
                    __builder3.AddComponentParameter(27, "Change", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<bool>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>((object)this, new System.Func<bool, System.Threading.Tasks.Task>((bool args) => ObjectsGrid.SelectItem(data)))));
                    // Keeps the click from bubbling up to the row, so the row does not receive it
                    // too.
                    Microsoft.AspNetCore.Components.Web.WebRenderTreeBuilderExtensions.AddEventStopPropagationAttribute(__builder3, 28, "onclick", true);
                    __builder3.CloseComponent();
                }))));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(29, "\r\n        ");
                __builder2.OpenComponent<Radzen.Blazor.RadzenDropDownDataGridColumn>(30);
                // Only the name is displayed; the Id serves as the value but has no column here.
                __builder2.AddComponentParameter(31, "Property", "Name");
                __builder2.AddComponentParameter(32, "Title", "Название");
                __builder2.CloseComponent();
            }), 33, (System.Action<Radzen.Blazor.RadzenDropDownDataGrid<System.Collections.Generic.List<string>>>)((Radzen.Blazor.RadzenDropDownDataGrid<System.Collections.Generic.List<string>> __value) =>
            {
                // Stores the grid for the checkbox handlers above.
                ObjectsGrid = __value;
                return;
            }));
        }
    }
}
