/*
 * Renders the cash flow page from code rather than Razor markup: a page title, a page-name header,
 * then a tab strip along the bottom whose three tabs each host one content component.
 * BuildRenderTree lays out the frame, and AddTab emits each tab. Viewing is gated by the named
 * authorization policy.
 */
using SyraLix.Services.Shared;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using SyraLix.Shared;
using SyraLix.Client.Pages.Components;
using Radzen;
using Radzen.Blazor;

namespace SyraLix.Client.Pages.CashFlowItems
{
    [Authorize(Policy = "CanViewCashFlow")]
    [Route("/cashflow")]
    public class CashFlowItemsMain : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder => titleBuilder.AddContent(2, "ДДС")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n");

            builder.OpenComponent<FormPageName>(4);
            builder.AddComponentParameter(5, "Name", "ДДС");
            builder.CloseComponent();
            builder.AddMarkupContent(6, "\r\n\r\n");

            builder.OpenComponent<RadzenTabs>(7);
            builder.AddComponentParameter(8, "TabPosition", TabPosition.Bottom);
            // Client render mode has Radzen render every tab's content up front and switch tabs
            // without a server round trip.
            builder.AddComponentParameter(9, "RenderMode", TabRenderMode.Client);
            builder.AddAttribute(10, "Tabs", (RenderFragment)(tabsBuilder =>
            {
                AddTab<CashFlowItemsList>(tabsBuilder, 11, "Список");
                tabsBuilder.AddMarkupContent(15, "\r\n        ");
                AddTab<CashFlowItemsCalendar>(tabsBuilder, 16, "Календарь");
                tabsBuilder.AddMarkupContent(20, "\r\n        ");
                AddTab<ProfitAndLossStatement>(tabsBuilder, 21, "БДР");
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Uses four sequence numbers, sequence through sequence+3, so callers leave gaps. For
        /// example, the first tab at 11 takes 11 to 14, markup takes 15, and the next tab starts at
        /// 16.
        /// </summary>
        private static void AddTab<TContent>(RenderTreeBuilder builder, int sequence, string text)
            where TContent : IComponent
        {
            builder.OpenComponent<RadzenTabsItem>(sequence);
            builder.AddComponentParameter(sequence + 1, "Text", text);
            builder.AddAttribute(sequence + 2, "ChildContent", (RenderFragment)(contentBuilder =>
            {
                // The component is opened with no parameters, so each content component must work
                // with its defaults.
                contentBuilder.OpenComponent<TContent>(sequence + 3);
                contentBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
