/*
 * Renders a month switcher above an arc gauge that shows Value against TotalValue. The switcher is
 * given the current Period and reports picked months to PeriodChanged in the base class, which
 * presumably updates the values the gauge reads. The gauge scale runs from 0 up to TotalValue, and
 * its label prints the value with the total in parentheses. The rendered gauge instance is
 * captured into Gauge.
 */
using SyraLix.Client.Pages.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Radzen.Blazor;

namespace SyraLix.Client.Pages.TimeSheets;

public class TimeSheetsProgress : TimeSheetsProgressBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SyraLix.Client.Pages.Components.DateSwitcher>(0);
        __builder.AddComponentParameter(1, "Kind", DateSwitcherBase.DateSwitcherKind.Month);
        // PeriodChanged receives the chosen DateOnly. Since the callback's receiver is this, the
        // component re-renders once the handler completes.
        __builder.AddComponentParameter(2, "OnChanged", EventCallback.Factory.Create<DateOnly>(this, PeriodChanged));
        __builder.AddComponentParameter(3, "Period", Period);
        __builder.CloseComponent();
        __builder.AddMarkupContent(4, "\r\n\r\n");
        __builder.OpenComponent<Radzen.Blazor.RadzenArcGauge>(5);
        __builder.AddComponentParameter(6, "Style", "width: 100%; height: 180px;");
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.OpenComponent<Radzen.Blazor.RadzenArcGaugeScale>(8);
            __builder2.AddComponentParameter(9, "Step", 20d);
            __builder2.AddComponentParameter(10, "Min", 0d);
            // TotalValue sets the scale maximum. With a TotalValue of 160, major ticks fall at 0,
            // 20 and so on up to 160, with minor ticks every 1.
            __builder2.AddComponentParameter(11, "Max", (double)TotalValue);
            __builder2.AddComponentParameter(12, "MinorStep", 1d);
            __builder2.AddComponentParameter(13, "Radius", 1.5);
            __builder2.AddComponentParameter(14, "TickPosition", GaugeTickPosition.Outside);
            __builder2.AddComponentParameter(15, "Y", 0.9);
            __builder2.AddComponentParameter(16, "Margin", 0d);
            __builder2.AddAttribute(17, "ChildContent", (RenderFragment)((__builder3) => {
                __builder3.OpenComponent<Radzen.Blazor.RadzenArcGaugeScaleValue>(18);
                __builder3.AddComponentParameter(19, "Value", Value);
                // Replaces the default value label. With a Value of 120 and a TotalValue of 160,
                // it shows "120 (160)".
                __builder3.AddAttribute(20, "Template", (RenderFragment<Radzen.Blazor.RadzenArcGaugeScaleValue>)((pointer) => (__builder4) => {
                    __builder4.OpenElement(21, "h4");
                    __builder4.AddContent(22, pointer.Value);
                    __builder4.AddContent(23, " (");
                    __builder4.AddContent(24, TotalValue);
                    __builder4.AddMarkupContent(25, ")\r\n                ");
                    __builder4.CloseElement();
                }
                ));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        // Gauge is assigned after rendering and is null before the first render.
        __builder.AddComponentReferenceCapture(26, (__value) => {
            Gauge = (Radzen.Blazor.RadzenArcGauge)__value;
        }
        );
        __builder.CloseComponent();
    }
}
