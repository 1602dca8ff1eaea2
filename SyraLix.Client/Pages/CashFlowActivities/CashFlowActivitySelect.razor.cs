/*
 * Renders a paged, filterable dropdown grid for picking a cash flow activity by its numeric Id.
 * Rows come from the base class through the LoadData callback, with Objects as the current page
 * and ObjectsCount as the total. A pick is passed to OnObjectChange. Each row shows an income
 * marker and its name, both in the success style for income and the danger style otherwise. The
 * grid instance is stored in ObjectsGrid after render.
 */
using SyraLix.Shared.Models.CashFlowActivities;
using Microsoft.AspNetCore.Components;
using Radzen;

namespace SyraLix.Client.Pages.CashFlowActivities;

public class CashFlowActivitySelect : CashFlowActivitySelectBase
{
    protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder1)
    {
        var __value = @SelectedObjectId;
        __builder1.OpenComponent<global::Radzen.Blazor.RadzenDropDownDataGrid<System.Int64>>(0);
        // Value is passed one way from SelectedObjectId with no change callback, so the selection
        // reaches the base class only through the Change handler below.
        __builder1.AddComponentParameter(1, "Value", __value);
        var __value2 = @LoadData;
        __builder1.AddComponentParameter(2, "LoadData", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Radzen.LoadDataArgs>(this, __value2));
        __builder1.AddComponentParameter(3, "AllowFiltering", (Boolean)(true));
        __builder1.AddComponentParameter(4, "AllowClear", (Boolean)(true));
        // With PageSize 20 and Count taken from ObjectsCount, the grid pages on its own: for 45
        // activities it shows three pages and asks LoadData for each one.
        __builder1.AddComponentParameter(5, "PageSize", (Int32)(20));
        __builder1.AddComponentParameter(6, "Data", (global::System.Collections.IEnumerable)@Objects);
        __builder1.AddComponentParameter(7, "Count", (Int32)(ObjectsCount));
        // Rows display Name, and the chosen row's Id becomes the value, so every row's Id must fit
        // the grid's Int64 type.
        __builder1.AddComponentParameter(8, "TextProperty", "Name");
        __builder1.AddComponentParameter(9, "Name", "Name");
        __builder1.AddComponentParameter(10, "ValueProperty", "Id");
        __builder1.AddComponentParameter(11, "Placeholder", "Статья ДДС");
        global::System.Func<global::System.Object, global::System.Threading.Tasks.Task> __value3 = async (args) => { await OnObjectChange(args); };
        __builder1.AddComponentParameter(12, "Change", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Object>(this, __value3));
        __builder1.AddComponentParameter(13, "Class", "w-100");
        __builder1.AddComponentParameter(14, "SelectedValue", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Object>(@SelectedValue));
        __builder1.AddAttribute(15, "Columns", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<global::Radzen.Blazor.RadzenDropDownDataGridColumn>(16);
            __builder2.AddComponentParameter(17, "Property", "IsIncome");
            __builder2.AddComponentParameter(18, "Width", "50px");
            __builder2.AddAttribute(19, "Template", (Microsoft.AspNetCore.Components.RenderFragment<object>)((model) => (__builder3) =>
            {
                // Rows are read through dynamic, so each item must expose a bool IsIncome and a
                // Name at run time. A missing member fails only when the row renders.
                if (((dynamic)model).IsIncome)
                {
                    __builder3.OpenComponent<global::Radzen.Blazor.RadzenIcon>(20);
                    __builder3.AddComponentParameter(21, "Icon", "opacity");
                    __builder3.AddComponentParameter(22, "IconStyle", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.IconStyle?>(global::Radzen.IconStyle.Success));
                    __builder3.CloseComponent();
                }
                else
                {
                    __builder3.OpenComponent<global::Radzen.Blazor.RadzenIcon>(23);
                    __builder3.AddComponentParameter(24, "Icon", "opacity");
                    __builder3.AddComponentParameter(25, "IconStyle", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.IconStyle?>(global::Radzen.IconStyle.Danger));
                    __builder3.CloseComponent();
                }
            }));
            __builder2.CloseComponent();
            // This is whitespace between the two column declarations and adds no column.
            __builder2.AddMarkupContent(26, "\r\n        ");
            __builder2.OpenComponent<global::Radzen.Blazor.RadzenDropDownDataGridColumn>(27);
            __builder2.AddComponentParameter(28, "Property", "Name");
            __builder2.AddComponentParameter(29, "Title", "Название");
            __builder2.AddAttribute(30, "Template", (Microsoft.AspNetCore.Components.RenderFragment<object>)((model) => (__builder3) =>
            {
                // This uses the same income test as the icon column, so the name color always
                // matches the icon: income gets the success class and anything else gets the
                // danger class.
                if (((dynamic)model).IsIncome)
                {
                    __builder3.OpenElement(31, "span");
                    __builder3.AddAttribute(32, "class", "text-success");
                    __builder3.AddContent(33, ((dynamic)model).Name);
                    __builder3.CloseElement();
                }
                else
                {
                    __builder3.OpenElement(34, "span");
                    __builder3.AddAttribute(35, "class", "text-danger");
                    __builder3.AddContent(36, ((dynamic)model).Name);
                    __builder3.CloseElement();
                }
            }));
            __builder2.CloseComponent();
        }));
        // ObjectsGrid is assigned when the grid is created during rendering, so it stays null
        // until the first render completes.
        __builder1.AddComponentReferenceCapture(37, (object __value4) => {
            ObjectsGrid = (global::Radzen.Blazor.RadzenDropDownDataGrid<System.Int64>)__value4;
        }
        );
        __builder1.CloseComponent();
    }
}
