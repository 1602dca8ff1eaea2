/*
 * Routable page at /cashflowactivities under the "CanViewCashFlow" policy. It sets the browser tab
 * title and the on-page heading to "Статьи ДДС" (cash flow items), then hosts
 * CashFlowActivitiesList inside a single tab labelled "Список" (list), with the tab strip placed
 * at the bottom.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
namespace SyraLix.Client.Pages.CashFlowActivities;

[Authorize(Policy = "CanViewCashFlow")]
[Route("/cashflowactivities")]
public class CashFlowActivitiesMain : ComponentBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // PageTitle sets the document title while this page is shown; FormPageName below gets the
        // same text as its Name.
        __builder.OpenComponent<Microsoft.AspNetCore.Components.Web.PageTitle>(0);
        __builder.AddAttribute(1, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.AddContent(2, "Статьи ДДС");
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\r\n");
        __builder.OpenComponent<global::SyraLix.Client.Pages.Components.FormPageName>(4);
        __builder.AddComponentParameter(5, "Name", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("Статьи ДДС"));
        __builder.CloseComponent();
        __builder.AddMarkupContent(6, "\r\n\r\n");
        __builder.OpenComponent<global::Radzen.Blazor.RadzenTabs>(7);
        __builder.AddComponentParameter(8, "TabPosition", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.TabPosition>(global::Radzen.TabPosition.Bottom));
        // With TabRenderMode.Server only the selected tab's content is rendered; since there is a
        // single tab, the list is rendered as soon as the page is.
        __builder.AddComponentParameter(9, "RenderMode", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.TabRenderMode>(global::Radzen.TabRenderMode.Server));
        __builder.AddAttribute(10, "Tabs", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<global::Radzen.Blazor.RadzenTabsItem>(11);
            __builder2.AddComponentParameter(12, "Text", "Список");
            __builder2.AddAttribute(13, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<global::SyraLix.Client.Pages.CashFlowActivities.CashFlowActivitiesList>(14);
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
    }
}
