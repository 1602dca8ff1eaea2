/*
 * Builds the main page frame: Radzen dialog, notification and tooltip hosts at the root, then a
 * Radzen layout with header, collapsible left sidebar and body. BuildRenderTree hands
 * BuildLayoutContent to the layout as child content, and that method passes BuildHeader,
 * BuildSidebar and BuildBody to the three regions. The only state, _sidebarLeftExpanded, is read
 * by the sidebar and written both by the sidebar's change callback and by the header toggle. Each
 * write re-renders this component, so the sidebar gets the new value.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Radzen.Blazor;

namespace SyraLix.Client.Shared;

public class MainLayout : LayoutComponentBase
{
    /// <summary>
    /// Starts true so the sidebar is open on first render; each toggle click flips it.
    /// </summary>
    bool _sidebarLeftExpanded = true;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The dialog, notification and tooltip hosts sit outside the layout, so popups opened
        // through Radzen's services have somewhere to render on pages that use this layout.
        builder.OpenComponent<RadzenDialog>(0);
        builder.CloseComponent();
        builder.AddMarkupContent(1, "\r\n");
        builder.OpenComponent<RadzenNotification>(2);
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n");
        builder.OpenComponent<RadzenTooltip>(4);
        builder.CloseComponent();
        builder.AddMarkupContent(5, "\r\n\r\n");
        builder.OpenComponent<RadzenLayout>(6);
        builder.AddComponentParameter(7, "class", "rz-shadow-3");
        // Three grid columns: the header spans all three in the first row, and the second row
        // holds sidebar, body and a right-sidebar area; auto columns size to content and 1fr gives
        // the body the rest.
        builder.AddComponentParameter(8, "Style", "grid-template-columns: auto 1fr auto; grid-template-areas: 'rz-header rz-header rz-header' 'rz-sidebar rz-body rz-right-sidebar'");
        builder.AddAttribute(9, "ChildContent", (RenderFragment)BuildLayoutContent);
        builder.CloseComponent();
    }

    void BuildLayoutContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<RadzenHeader>(10);
        builder.AddAttribute(11, "ChildContent", (RenderFragment)BuildHeader);
        builder.CloseComponent();
        builder.AddMarkupContent(38, "\r\n    ");
        builder.OpenComponent<RadzenSidebar>(39);
        builder.AddComponentParameter(40, "Expanded", _sidebarLeftExpanded);
        // Two-way binding: the callback stores the state the sidebar reports, and because it is
        // created with this as receiver, the layout re-renders and passes the stored value back
        // down.
        builder.AddComponentParameter(41, "ExpandedChanged", EventCallback.Factory.Create<bool>(this, value => _sidebarLeftExpanded = value));
        builder.AddAttribute(42, "ChildContent", (RenderFragment)BuildSidebar);
        builder.CloseComponent();
        builder.AddMarkupContent(52, "\r\n    ");
        builder.OpenComponent<RadzenBody>(53);
        builder.AddAttribute(54, "ChildContent", (RenderFragment)BuildBody);
        builder.CloseComponent();
    }

    void BuildHeader(RenderTreeBuilder builder)
    {
        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "row justify-content-start align-items-center");
        // A bare attribute that lets the component's scoped CSS selectors match this element; the
        // same value repeats on every element here.
        builder.AddAttribute(14, "b-jv4v8s74ik");
        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "col-5 d-flex align-items-center");
        builder.AddAttribute(17, "b-jv4v8s74ik");
        builder.OpenComponent<RadzenSidebarToggle>(18);
        // Flips the same flag the sidebar binds to, so the toggle and the sidebar's own
        // ExpandedChanged stay in agreement.
        builder.AddComponentParameter(19, "Click", EventCallback.Factory.Create<EventArgs>(this, () => _sidebarLeftExpanded = !_sidebarLeftExpanded));
        builder.CloseComponent();
        builder.AddMarkupContent(20, "\r\n                ");
        builder.OpenComponent<RadzenLabel>(21);
        builder.AddComponentParameter(22, "Text", "ZENMETRO");
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(23, "\r\n            ");
        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "col-7 d-flex align-items-center justify-content-end");
        builder.AddAttribute(26, "b-jv4v8s74ik");
        builder.OpenElement(27, "div");
        builder.AddAttribute(28, "class", "d-none d-md-inline-flex align-items-center");
        builder.AddAttribute(29, "style", "margin-right:15px;");
        builder.AddAttribute(30, "b-jv4v8s74ik");
        builder.OpenComponent<AuthorizeView>(31);
        // NoticesDisplay appears only for an authenticated user, and the context argument is not
        // used; LoginDisplay below renders either way.
        builder.AddAttribute(32, "Authorized", (RenderFragment<AuthenticationState>)(context => notices =>
        {
            notices.OpenComponent<NoticesDisplay>(33);
            notices.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(34, "\r\n                    ");
        builder.OpenComponent<LoginDisplay>(35);
        builder.CloseComponent();
        builder.AddMarkupContent(36, "\r\n                    ");
        builder.AddMarkupContent(37, "<a class=\"nav-link text-dark\" href=\"/about\" b-jv4v8s74ik>О системе</a>");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    void BuildSidebar(RenderTreeBuilder builder)
    {
        builder.OpenComponent<NavMenu>(43);
        builder.CloseComponent();
        builder.AddMarkupContent(44, "\r\n        ");
        builder.OpenElement(45, "div");
        builder.AddAttribute(46, "class", "fixed-bottom text-white");
        builder.AddAttribute(47, "style", "padding-left:10px;");
        builder.AddAttribute(48, "b-jv4v8s74ik");
        builder.AddMarkupContent(49, "\r\n            Версия 2.10.0\r\n            <br b-jv4v8s74ik>\r\n            ZENMETRO, &copy; ");
        builder.AddContent(50, DateTime.Now.Year);
        builder.AddMarkupContent(51, ".\r\n        ");
        builder.CloseElement();
    }

    void BuildBody(RenderTreeBuilder builder)
    {
        builder.OpenElement(55, "div");
        builder.AddAttribute(56, "class", "p-2");
        builder.AddAttribute(57, "b-jv4v8s74ik");
        // Body is the routed page content that the router passes to this layout.
        builder.AddContent(58, Body);
        builder.CloseElement();
    }
}
