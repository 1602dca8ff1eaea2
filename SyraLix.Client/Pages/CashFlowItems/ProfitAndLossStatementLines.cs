/*
 * Renders a paged profit-and-loss list in which each line shows an item name with its total,
 * followed by one cell per month holding that month's amount. Paging is handed to a Radzen data
 * list. Its LoadData callback, loading flag, data and count all come from the base class, so the
 * base class fetches the pages and this class only lays them out. The month cells follow the
 * Months sequence, and each tuple's second and third elements are matched against an amount's
 * Month and Year. A reference to the rendered list is stored in DataList so the base class can
 * reach the list directly.
 */
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.CashFlowItems;
using Radzen;
using Radzen.Blazor;

namespace SyraLix.Client.Pages.CashFlowItems;
public class ProfitAndLossStatementLines : ProfitAndLossStatementLinesBase
{
    /// <summary>
    /// Each number passed to the builder identifies a node position for diffing. In the month loop
    /// below, 45 to 49 are reused for every iteration, and repeated content is tracked that way.
    /// </summary>
    protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<global::Radzen.Blazor.RadzenDataList<global::SyraLix.Shared.Models.CashFlowItems.CashFlowItemsProfitAndLossStatementLineData>>(0);
        __builder.AddComponentParameter(1, "PageSizeText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("записей на странице"));
        __builder.AddComponentParameter(2, "AllowPaging", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
        __builder.AddComponentParameter(3, "IsLoading", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(IsLoading));
        // LoadData is wrapped in an EventCallback bound to this component, so the component
        // re-renders after each page load finishes.
        __builder.AddComponentParameter(4, "LoadData", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<LoadDataArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Radzen.LoadDataArgs>((object)this, LoadData)));
        __builder.AddComponentParameter(5, "Data", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IEnumerable<global::SyraLix.Shared.Models.CashFlowItems.CashFlowItemsProfitAndLossStatementLineData>>(Objects));
        __builder.AddComponentParameter(6, "Count", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(ObjectsCount));
        __builder.AddComponentParameter(7, "PageSizeOptions", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IEnumerable<int>>(ClientPagesConstants.DataGridPageSizeOptions));
        // The list starts at 20 rows per page. Users can pick other sizes from
        // ClientPagesConstants.DataGridPageSizeOptions.
        __builder.AddComponentParameter(8, "PageSize", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(20));
        __builder.AddComponentParameter(9, "PagerHorizontalAlign", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.HorizontalAlign>(global::Radzen.HorizontalAlign.Left));
        __builder.AddComponentParameter(10, "ShowPagingSummary", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
        // The per-item template builds a row split 2 and 10 across Radzen's 12-unit grid. The
        // narrow column holds the name and total, and the wide column holds the month cells.
        __builder.AddAttribute(11, "Template", (global::Microsoft.AspNetCore.Components.RenderFragment<CashFlowItemsProfitAndLossStatementLineData>)((item) => (__builder2) => {
            __builder2.OpenComponent<global::Radzen.Blazor.RadzenRow>(12);
            __builder2.AddComponentParameter(13, "class", "rz-text-align-center rz-border-info-light");
            __builder2.AddComponentParameter(14, "Gap", "1rem");
            __builder2.AddAttribute(15, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<global::Radzen.Blazor.RadzenColumn>(16);
                __builder3.AddComponentParameter(17, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(2));
                __builder3.AddComponentParameter(18, "class", "rz-p-2");
                __builder3.AddAttribute(19, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    __builder4.OpenComponent<global::Radzen.Blazor.RadzenRow>(20);
                    __builder4.AddComponentParameter(21, "class", "rz-text-align-center");
                    __builder4.AddComponentParameter(22, "Gap", "1rem");
                    __builder4.AddAttribute(23, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                        __builder5.OpenComponent<global::Radzen.Blazor.RadzenColumn>(24);
                        // The name and the total share the narrow column in two halves of size 6
                        // each.
                        __builder5.AddComponentParameter(25, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(6));
                        __builder5.AddComponentParameter(26, "class", "rz-p-2");
                        __builder5.AddAttribute(27, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder6) =>
                        {
                            __builder6.AddContent(28, item.ItemName);
                        }
                        ));
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(29, "\r\n                    ");
                        __builder5.OpenComponent<global::Radzen.Blazor.RadzenColumn>(30);
                        __builder5.AddComponentParameter(31, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(6));
                        __builder5.AddComponentParameter(32, "class", "rz-p-2");
                        __builder5.AddAttribute(33, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                            __builder6.OpenElement(34, "b");
                            // The bold total is computed by the base class from the item's Id, and
                            // it is called again each time this row renders.
                            __builder6.AddContent(35, GetTotalAmountByActivity(item.ItemId));
                            __builder6.CloseElement();
                        }
                        ));
                        __builder5.CloseComponent();
                    }
                    ));
                    __builder4.CloseComponent();
                }
                ));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(36, "\r\n            ");
                __builder3.OpenComponent<global::Radzen.Blazor.RadzenColumn>(37);
                __builder3.AddComponentParameter(38, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(10));
                __builder3.AddComponentParameter(39, "class", "rz-p-2");
                __builder3.AddAttribute(40, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    __builder4.OpenComponent<global::Radzen.Blazor.RadzenRow>(41);
                    __builder4.AddComponentParameter(42, "class", "rz-text-align-center");
                    __builder4.AddComponentParameter(43, "Gap", "1rem");
                    __builder4.AddAttribute(44, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                        // Each entry in Months produces a size-1 column, so the order of the cells
                        // follows the order of Months, not the order of item.Amounts.
                        foreach (var monthCounter in Months)
                        {
                            __builder5.OpenComponent<global::Radzen.Blazor.RadzenColumn>(45);
                            __builder5.AddComponentParameter(46, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(1));
                            __builder5.AddComponentParameter(47, "class", "rz-p-2");
                            __builder5.AddAttribute(48, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder6) =>
                            {
                                // Picks the first amount whose Month and Year equal the tuple's
                                // second and third elements. For a tuple carrying 3 and year Y,
                                // the cell shows the amount recorded for month 3 of Y. If nothing
                                // matches, the null-conditional yields null and the cell stays
                                // empty.
                                __builder6.AddContent(49, item.Amounts.FirstOrDefault(a => a.Month == monthCounter.Item2 && a.Year == monthCounter.Item3)?.Amount);
                            }
                            ));
                            __builder5.CloseComponent();
                        }
                    }
                    ));
                    __builder4.CloseComponent();
                }
                ));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        // Captures the rendered list into DataList, so code in the base class can call the list
        // directly.
        __builder.AddComponentReferenceCapture(50, __value => {
            DataList = (global::Radzen.Blazor.RadzenDataList<SyraLix.Shared.Models.CashFlowItems.CashFlowItemsProfitAndLossStatementLineData>)__value;
        }
        );
        __builder.CloseComponent();
    }
}
