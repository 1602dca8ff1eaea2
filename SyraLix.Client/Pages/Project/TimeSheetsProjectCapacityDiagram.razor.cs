/*
 * Draws a grouped column chart that compares timesheet hours with stage capacity hours for each
 * sub-project, or shows a Loading placeholder while Loading is true. Both series read the same
 * Data collection of GetTsCapacityDiagramDataResponseLine and use SubProjectName as the category,
 * so each sub-project gets two adjacent bars, one for TimeSheetsCount and one for CapacityCount.
 * Loading and Data come from TimeSheetsProjectCapacityDiagramBase.
 */
using Microsoft.AspNetCore.Components;
using System.Net.Http.Json;
using SyraLix.Shared.Models.Projects;
using SyraLix.Client.Shared;

namespace SyraLix.Client.Pages.Project;

[Layout(typeof(ProjectLayout))]
public class TimeSheetsProjectCapacityDiagram : TimeSheetsProjectCapacityDiagramBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // No part of the chart is built while Loading is true. Once it turns false, the container
        // and chart are rendered from whatever Data holds at that point.
        if (Loading)
        {
            __builder.OpenComponent<SyraLix.Client.Shared.Loading>(0);
            __builder.CloseComponent();
        }
        else
        {
            __builder.OpenElement(1, "div");
            __builder.AddAttribute(2, "class", "container");
            // The heading row is static markup added as a single block, so it is not compared node
            // by node between renders.
            __builder.AddMarkupContent(3, "<div class=\"row\"><div class=\"col-sm-12\"><h4>Часы ТШ в сравнении с емкостью этапов</h4></div></div>\r\n        ");
            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "row");
            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "col-sm-12");
            __builder.OpenComponent<Radzen.Blazor.RadzenChart>(8);
            __builder.AddAttribute(9, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) => {
                // First series: TimeSheetsCount per SubProjectName, drawn with a dashed line type.
                // Data labels are turned on, so each bar shows its value.
                __Blazor.SyraLix.Client.Pages.Project.TimeSheetsProjectCapacityDiagram.TypeInference.CreateRadzenColumnSeries_0<SyraLix.Shared.Models.Projects.GetTsCapacityDiagramDataResponseLine>(__builder2, 10, 11, 
Data
, 12, "SubProjectName", 13, "Часы ТШ", 14, Radzen.Blazor.LineType.Dashed, 15, "TimeSheetsCount", 16, (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                    __builder3.OpenComponent<Radzen.Blazor.RadzenSeriesDataLabels>(17);
                    __builder3.AddComponentParameter(18, "Visible", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.AddMarkupContent(19, "\r\n                    ");
                // Second series: CapacityCount against the same categories, using the default line
                // type and with visible labels.
                __Blazor.SyraLix.Client.Pages.Project.TimeSheetsProjectCapacityDiagram.TypeInference.CreateRadzenColumnSeries_1<SyraLix.Shared.Models.Projects.GetTsCapacityDiagramDataResponseLine>(__builder2, 20, 21, 
Data
, 22, "SubProjectName", 23, "Часы ёмкости", 24, "CapacityCount", 25, (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                    __builder3.OpenComponent<Radzen.Blazor.RadzenSeriesDataLabels>(26);
                    __builder3.AddComponentParameter(27, "Visible", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.AddMarkupContent(28, "\r\n                    ");
                __builder2.OpenComponent<Radzen.Blazor.RadzenColumnOptions>(29);
                // Column options shared by both series: corners rounded by 5 and a column width of
                // 40.
                __builder2.AddComponentParameter(30, "Radius", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(5.0));
                __builder2.AddComponentParameter(31, "Width", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<double>>(40));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(32, "\r\n                    ");
                __builder2.OpenComponent<Radzen.Blazor.RadzenCategoryAxis>(33);
                // A padding of 20 on the category axis leaves space at both ends, so the outer
                // groups of bars do not sit flush against the chart edges.
                __builder2.AddComponentParameter(34, "Padding", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double>(20.0));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
