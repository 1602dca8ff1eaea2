/*
 * Renders a project navigation sidebar: a header row with the project's logo and name, shown only
 * when Project is set, followed by a Radzen panel menu of grouped links. Each link's address comes
 * from GetPath applied to a route template holding a {0} placeholder, and every menu click goes to
 * PanelMenuClick with Radzen's MenuItemEventArgs. Project, GetPath and PanelMenuClick are members
 * of ProjectMenuBase, so this class describes markup and reads that shared state on each render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using Radzen.Blazor;
using SyraLix.Client.Shared;

namespace SyraLix.Client.Pages.Project;

/// <summary>
/// Places the component under ProjectLayout, the same layout attribute the other components in this
/// namespace carry.
/// </summary>
[Layout(typeof(ProjectLayout))]
public class ProjectMenu : ProjectMenuBase
{
    /// <summary>
    /// Builds the whole tree on every render. The integer passed first to each builder call is a
    /// fixed sequence number that the renderer uses to match nodes between renders, so these
    /// numbers must stay constant literals and stay unique within the method even if markup is
    /// reordered.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // The header row needs Project for its logo and name. While Project is null the row is
        // skipped entirely, but the menu below still renders, so the links appear before the
        // project itself is available.
        if (Project != null)
        {
            // Row with 1rem gaps between its columns. The class gives no padding on small screens
            // and level-2 padding from the large breakpoint up.
            __builder.OpenComponent<Radzen.Blazor.RadzenRow>(0);
            __builder.AddComponentParameter(1, "Gap", "1rem");
            __builder.AddComponentParameter(2, "Class", "rz-p-0 rz-p-lg-2");
            __builder.AddAttribute(3, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) => {
                __builder2.OpenComponent<Radzen.Blazor.RadzenColumn>(4);
                // Size 12 and SizeMD 2 on Radzen's 12-column grid: the logo spans the full row on
                // narrow screens and 2 of 12 columns from the medium breakpoint, which leaves
                // exactly the 10 columns that the name column takes.
                __builder2.AddComponentParameter(5, "Size", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<int>>(12));
                __builder2.AddComponentParameter(6, "SizeMD", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<int>>(2));
                __builder2.AddAttribute(7, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                    __builder3.OpenElement(8, "img");
                    __builder3.AddAttribute(9, "class", "card-img-top");
                    // Project.Logo is used directly as the image source, and Project.Name serves
                    // as both alt text and tooltip. The inline style forces a 30 by 30 pixel box
                    // whatever the image's own size.
                    __builder3.AddAttribute(10, "src", Project.Logo);
                    __builder3.AddAttribute(11, "alt", Project.Name);
                    __builder3.AddAttribute(12, "title", Project.Name);
                    __builder3.AddAttribute(13, "style", "width: 30px; height: 30px;");
                    __builder3.AddAttribute(14, "b-e1vtaxymqj");
                    __builder3.CloseElement();
                }
                ));
                __builder2.CloseComponent();
                // Whitespace text kept between sibling components; it adds no visible content.
                __builder2.AddMarkupContent(15, "\r\n        ");
                __builder2.OpenComponent<Radzen.Blazor.RadzenColumn>(16);
                __builder2.AddComponentParameter(17, "Size", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<int>>(12));
                __builder2.AddComponentParameter(18, "SizeMD", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<int>>(10));
                __builder2.AddAttribute(19, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                    // Added as plain text content, so the renderer HTML-encodes the project name
                    // rather than treating it as markup.
                    __builder3.AddContent(20, Project.Name);
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
        }
        __builder.OpenComponent<Radzen.Blazor.RadzenPanelMenu>(21);
        // Prefix matching marks a menu item active when the current address starts with its Path,
        // so deeper pages under a section keep that section highlighted.
        __builder.AddComponentParameter(22, "Match", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.Routing.NavLinkMatch>(Microsoft.AspNetCore.Components.Routing.NavLinkMatch.Prefix));
        // Item clicks are forwarded to PanelMenuClick. The callback is created against this
        // component, so Blazor re-renders the component after the handler's task completes.
        __builder.AddComponentParameter(23, "Click", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Radzen.MenuItemEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Radzen.MenuItemEventArgs>(this, new System.Func<Radzen.MenuItemEventArgs, System.Threading.Tasks.Task>(PanelMenuClick))));
        __builder.AddAttribute(24, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) => {
            __builder2.OpenComponent<Radzen.Blazor.RadzenPanelMenuItem>(25);
            __builder2.AddComponentParameter(26, "Text", "Обзор");
            __builder2.AddComponentParameter(27, "Icon", "home");
            // Only this first group is passed Expanded true, so its two links are visible on first
            // render without the user opening it.
            __builder2.AddComponentParameter(28, "Expanded", true);
            __builder2.AddAttribute(29, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                __builder3.OpenComponent<Radzen.Blazor.RadzenPanelMenuItem>(30);
                __builder3.AddComponentParameter(31, "Text", "О проекте");
                // GetPath receives the template with its {0} placeholder still in place. Each item
                // calls it separately while the tree is built.
                __builder3.AddComponentParameter(32, "Path", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(GetPath("/project/{0}/main")));
                __builder3.AddComponentParameter(33, "Icon", "account_circle");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(34, "\r\n        ");
                __builder3.OpenComponent<Radzen.Blazor.RadzenPanelMenuItem>(35);
                __builder3.AddComponentParameter(36, "Text", "Этапы");
                __builder3.AddComponentParameter(37, "Path", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(GetPath("/project/{0}/stages")));
                __builder3.AddComponentParameter(38, "Icon", "reorder");
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(39, "\r\n    ");
            // A group entry with no Path of its own; it serves only as a container for the three
            // links nested under it.
            __builder2.OpenComponent<Radzen.Blazor.RadzenPanelMenuItem>(40);
            __builder2.AddComponentParameter(41, "Text", "Доски");
            __builder2.AddComponentParameter(42, "Icon", "payment");
            __builder2.AddAttribute(43, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                __builder3.OpenComponent<Radzen.Blazor.RadzenPanelMenuItem>(44);
                __builder3.AddComponentParameter(45, "Text", "Рабочие элементы");
                __builder3.AddComponentParameter(46, "Path", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(GetPath("/project/{0}/workitems")));
                __builder3.AddComponentParameter(47, "Icon", "check_circle");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(48, "\r\n        ");
                __builder3.OpenComponent<Radzen.Blazor.RadzenPanelMenuItem>(49);
                __builder3.AddComponentParameter(50, "Text", "Доски");
                __builder3.AddComponentParameter(51, "Path", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(GetPath("/project/{0}/boards")));
                __builder3.AddComponentParameter(52, "Icon", "input");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(53, "        \r\n        ");
                __builder3.OpenComponent<Radzen.Blazor.RadzenPanelMenuItem>(54);
                __builder3.AddComponentParameter(55, "Text", "Итерации");
                __builder3.AddComponentParameter(56, "Path", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(GetPath("/project/{0}/main")));
                __builder3.AddComponentParameter(57, "Icon", "payment");
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(58, "\r\n    ");
            __builder2.OpenComponent<Radzen.Blazor.RadzenPanelMenuItem>(59);
            __builder2.AddComponentParameter(60, "Text", "Настройки");
            __builder2.AddComponentParameter(61, "Icon", "account_box");
            // The settings group holds a single link, to the teams page.
            __builder2.AddAttribute(62, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                __builder3.OpenComponent<Radzen.Blazor.RadzenPanelMenuItem>(63);
                __builder3.AddComponentParameter(64, "Text", "Команды");
                __builder3.AddComponentParameter(65, "Path", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(GetPath("/project/{0}/teams")));
                __builder3.AddComponentParameter(66, "Icon", "content_paste");
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
    }
}
