/*
 * Renders the authorized time sheet main page, reachable at /ts or at /ts followed by a numeric
 * ProjectId. It shows the page title and header, then a monthly progress component whose instance
 * is captured into Progress, then left-side tabs for the list, calendar and analytics views. The
 * list receives the route's ProjectId as a filter and a callback to UpdateTimeSheetsProgress, so
 * changes made in the list can refresh progress through the captured reference.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace SyraLix.Client.Pages.TimeSheets;

[Authorize]
[Route("/ts")]
[Route("/ts/{ProjectId:long}")]
public class TimeSheetsMain : TimeSheetsMainBase
{
    /// <summary>
    /// The sequence numbers passed to each builder call are what Blazor's diffing uses to match
    /// frames between renders. Keep them constant and unique whenever you reorder or add markup.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<PageTitle>(0);
        __builder.AddAttribute(1, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.AddContent(2, "ТШ");
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\r\n");
        __builder.OpenComponent<SyraLix.Client.Pages.Components.FormPageName>(4);
        __builder.AddComponentParameter(5, "Name", "ТШ");
        __builder.CloseComponent();
        __builder.AddMarkupContent(6, "\r\n\r\n");
        __builder.OpenComponent<SyraLix.Client.Pages.TimeSheets.TimeSheetsProgress>(7);
        // Progress is assigned only after this component renders, so it stays null until the first
        // render completes.
        __builder.AddComponentReferenceCapture(8, (__value) => {
            Progress = (SyraLix.Client.Pages.TimeSheets.TimeSheetsProgress)__value;
        }
        );
        __builder.CloseComponent();
        __builder.AddMarkupContent(9, "\r\n\r\n");
        __builder.OpenComponent<Radzen.Blazor.RadzenTabs>(10);
        __builder.AddComponentParameter(11, "TabPosition", global::Radzen.TabPosition.Left);
        // In client render mode Radzen builds the content of all tabs and switches between them in
        // the browser, so every tab component is created up front.
        __builder.AddComponentParameter(12, "RenderMode", global::Radzen.TabRenderMode.Client);
        __builder.AddAttribute(13, "Tabs", (RenderFragment)((__builder2) => {
            __builder2.OpenComponent<Radzen.Blazor.RadzenTabsItem>(14);
            __builder2.AddComponentParameter(15, "Text", "Список");
            __builder2.AddAttribute(16, "ChildContent", (RenderFragment)((__builder3) => {
                __builder3.OpenComponent<SyraLix.Client.Pages.TimeSheets.TimeSheetsList>(17);
                // Because the callback is created with this as its receiver, the page re-renders
                // after UpdateTimeSheetsProgress finishes.
                __builder3.AddComponentParameter(18, "OnTimeSheetsUpdated", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, new Func<Task>(UpdateTimeSheetsProgress)));
                __builder3.AddComponentParameter(19, "ProjectIdFilter", ProjectId);
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(20, "\r\n        ");
            __builder2.OpenComponent<Radzen.Blazor.RadzenTabsItem>(21);
            __builder2.AddComponentParameter(22, "Text", "Календарь");
            __builder2.AddAttribute(23, "ChildContent", (RenderFragment)((__builder3) => {
                // The calendar and analytics tabs receive no parameters, so the route's ProjectId
                // does not filter them.
                __builder3.OpenComponent<SyraLix.Client.Pages.TimeSheets.TimeSheetsCalendar>(24);
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(25, "\r\n        ");
            __builder2.OpenComponent<Radzen.Blazor.RadzenTabsItem>(26);
            __builder2.AddComponentParameter(27, "Text", "Аналитика");
            __builder2.AddAttribute(28, "ChildContent", (RenderFragment)((__builder3) => {
                __builder3.OpenComponent<SyraLix.Client.Pages.TimeSheets.TimeSheetsAnalitics>(29);
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
    }
}
