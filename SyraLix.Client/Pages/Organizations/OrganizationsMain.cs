/*
 * Routable page at /organizations, guarded by the CanViewCashFlow policy. It sets the browser
 * title and the FormPageName heading, both to the same caption, then hosts OrganizationsList
 * inside a single top-positioned tab. It has no state or logic of its own; all list behaviour sits
 * in that child component.
 */
#nullable disable
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using SyraLix.Client.Pages.Components;
using Radzen.Blazor;
using TabPosition = Radzen.TabPosition;
using TabRenderMode = Radzen.TabRenderMode;

namespace SyraLix.Client.Pages.Organizations
{
    [Authorize(Policy = "CanViewCashFlow")]
    [Route("/organizations")]
    public class OrganizationsMain : ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<Microsoft.AspNetCore.Components.Web.PageTitle>(0);
            __builder.AddAttribute(1, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddContent(2, "Организации");
            }));
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\r\n");
            // FormPageName receives the same caption as PageTitle above, so the two literals must
            // be changed together.
            __builder.OpenComponent<FormPageName>(4);
            __builder.AddComponentParameter(5, "Name", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("Организации"));
            __builder.CloseComponent();
            __builder.AddMarkupContent(6, "\r\n\r\n");
            // TabRenderMode.Client renders every tab's content at once and switches tabs in the
            // browser, so OrganizationsList is created as soon as the page opens, even though this
            // page has only one tab.
            __builder.OpenComponent<RadzenTabs>(7);
            __builder.AddComponentParameter(8, "TabPosition", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Radzen.TabPosition>(TabPosition.Top));
            __builder.AddComponentParameter(9, "RenderMode", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Radzen.TabRenderMode>(TabRenderMode.Client));
            __builder.AddAttribute(10, "Tabs", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<RadzenTabsItem>(11);
                __builder2.AddComponentParameter(12, "Text", "Список");
                __builder2.AddAttribute(13, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<OrganizationsList>(14);
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        }
    }
}
