/*
 * Builds the frame for project pages: Radzen dialog, notification and tooltip hosts, then a layout
 * with a header, a body and a sidebar that holds ProjectMenu and is emitted after the body.
 * BuildRenderTree passes BuildLayoutContent to the layout, and that method passes BuildHeader,
 * BuildBody and BuildSidebar to the three regions. Two flags, _sidebarExpanded and _bodyExpanded,
 * are each two-way bound to one region and flipped together by the header toggle. The sidebar and
 * body instances are also captured into fields once rendered.
 */
using SyraLix.Client.Pages.Project;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Radzen.Blazor;

namespace SyraLix.Client.Shared;

public class ProjectLayout : LayoutComponentBase
{
    /// <summary>
    /// Holds the rendered sidebar instance once the reference capture runs; it is null before the
    /// first render.
    /// </summary>
    private RadzenSidebar sidebar0;

    private RadzenBody body0;

    bool _sidebarExpanded = true;

    /// <summary>
    /// Starts false while _sidebarExpanded starts true. The toggle flips both, so one click gives
    /// sidebar false and body true, and a second click restores the start.
    /// </summary>
    private bool _bodyExpanded;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<RadzenDialog>(0);
        builder.CloseComponent();
        builder.AddMarkupContent(1, "\r\n");
        builder.OpenComponent<RadzenNotification>(2);
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n");
        builder.OpenComponent<RadzenTooltip>(4);
        builder.CloseComponent();
        builder.AddMarkupContent(5, "\r\n");
        builder.OpenComponent<RadzenLayout>(6);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)BuildLayoutContent);
        builder.CloseComponent();
    }

    void BuildLayoutContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<RadzenHeader>(8);
        builder.AddAttribute(9, "ChildContent", (RenderFragment)BuildHeader);
        builder.CloseComponent();
        builder.AddMarkupContent(31, "\r\n    ");
        builder.OpenComponent<RadzenBody>(32);
        builder.AddComponentParameter(33, "Expanded", _bodyExpanded);
        builder.AddComponentParameter(34, "ExpandedChanged", EventCallback.Factory.Create<bool>(this, value => _bodyExpanded = value));
        builder.AddAttribute(35, "ChildContent", (RenderFragment)BuildBody);
        // The reference capture is added after every parameter because attribute frames must
        // directly follow the open frame; the field is set when the component instance is created
        // during rendering.
        builder.AddComponentReferenceCapture(49, value => body0 = (RadzenBody)value);
        builder.CloseComponent();
        builder.AddMarkupContent(50, "\r\n    ");
        builder.OpenComponent<RadzenSidebar>(51);
        builder.AddComponentParameter(52, "class", "demos-sidebar");
        builder.AddComponentParameter(53, "style", "display: flex; flex-direction: column");
        // Same two-way binding as the body: the callback stores the sidebar's reported state and,
        // being created with this as receiver, re-renders the layout.
        builder.AddComponentParameter(54, "Expanded", _sidebarExpanded);
        builder.AddComponentParameter(55, "ExpandedChanged", EventCallback.Factory.Create<bool>(this, value => _sidebarExpanded = value));
        builder.AddAttribute(56, "ChildContent", (RenderFragment)BuildSidebar);
        builder.AddComponentReferenceCapture(69, value => sidebar0 = (RadzenSidebar)value);
        builder.CloseComponent();
    }

    void BuildHeader(RenderTreeBuilder builder)
    {
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "row justify-content-start align-items-center");
        builder.AddAttribute(12, "b-wiy6aigazy");
        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "col-5 d-flex align-items-center");
        builder.AddAttribute(15, "b-wiy6aigazy");
        builder.OpenComponent<RadzenSidebarToggle>(16);
        // Both flags flip in one handler, so a single re-render sends the new Expanded values to
        // body and sidebar together.
        builder.AddComponentParameter(17, "Click", EventCallback.Factory.Create<EventArgs>(this, (EventArgs _) =>
        {
            _sidebarExpanded = !_sidebarExpanded;
            _bodyExpanded = !_bodyExpanded;
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(18, "\r\n                    ");
        builder.AddMarkupContent(19, "<a class=\"navbar-brand\" href b-wiy6aigazy>ZENMETRO</a>");
        builder.CloseElement();
        builder.AddMarkupContent(20, "\r\n                ");
        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "col-7 d-flex align-items-center justify-content-end");
        builder.AddAttribute(23, "b-wiy6aigazy");
        builder.OpenComponent<AuthorizeView>(24);
        // NoticesDisplay shows only for an authenticated user; LoginDisplay after it renders
        // either way.
        builder.AddAttribute(25, "Authorized", (RenderFragment<AuthenticationState>)(context => notices =>
        {
            notices.OpenComponent<NoticesDisplay>(26);
            notices.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(27, "\r\n                    ");
        builder.OpenComponent<LoginDisplay>(28);
        builder.CloseComponent();
        builder.AddMarkupContent(29, "\r\n                    ");
        builder.AddMarkupContent(30, "<a class=\"nav-link text-dark\" href=\"/about\" b-wiy6aigazy>О системе</a>");
        builder.CloseElement();
        builder.CloseElement();
    }

    void BuildBody(RenderTreeBuilder builder)
    {
        builder.OpenComponent<RadzenContentContainer>(36);
        // Names this content container main; page content sits inside a full-width Bootstrap grid
        // row with one 12-column cell.
        builder.AddComponentParameter(37, "Name", "main");
        builder.AddAttribute(38, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(39, "div");
            content.AddAttribute(40, "class", "container-fluid");
            content.AddAttribute(41, "b-wiy6aigazy");
            content.OpenElement(42, "div");
            content.AddAttribute(43, "class", "row");
            content.AddAttribute(44, "b-wiy6aigazy");
            content.OpenElement(45, "div");
            content.AddAttribute(46, "class", "col-12 pt-4 pb-5 px-3 px-lg-5");
            content.AddAttribute(47, "b-wiy6aigazy");
            content.AddContent(48, Body);
            content.CloseElement();
            content.CloseElement();
            content.CloseElement();
        }));
        builder.CloseComponent();
    }

    void BuildSidebar(RenderTreeBuilder builder)
    {
        builder.OpenElement(57, "div");
        // With the sidebar set to a flex column, flex: 1 lets this wrapper take the remaining
        // height and scroll ProjectMenu when it is taller than the sidebar.
        builder.AddAttribute(58, "style", "flex: 1; overflow: auto");
        builder.AddAttribute(59, "b-wiy6aigazy");
        builder.OpenComponent<ProjectMenu>(60);
        builder.CloseComponent();
        builder.AddMarkupContent(61, "\r\n            ");
        builder.OpenElement(62, "div");
        builder.AddAttribute(63, "class", "fixed-bottom text-white");
        builder.AddAttribute(64, "style", "padding-left:10px;");
        builder.AddAttribute(65, "b-wiy6aigazy");
        // The fixed-bottom class pins this footer to the bottom of the viewport, outside the
        // scrolling flow; the year below is read on each render.
        builder.AddMarkupContent(66, "\r\n                Версия 2.10.0\r\n                <br b-wiy6aigazy>\r\n                ZENMETRO, &copy; ");
        builder.AddContent(67, DateTime.Now.Year);
        builder.AddMarkupContent(68, ".\r\n            ");
        builder.CloseElement();
        builder.CloseElement();
    }
}
