/*
 * Renders the project boards page for signed-in users inside the project layout, setting the tab
 * title and on-page heading to the same fixed text and hosting the board component for the project
 * in the route.
 */
using SyraLix.Client.Pages.Components;
using SyraLix.Client.Pages.Project.WorkItems.WorkItemsBoardComponents;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen.Blazor;

namespace SyraLix.Client.Pages.Project.WorkItems;

[Authorize]
[Layout(typeof(Shared.ProjectLayout))]
[Route("/project/{ProjectId:long}/boards")]
public class WorkItemsBoards : WorkItemsBoardsBase
{
    /// <summary>
    /// Sequence numbers are fixed literals, one per call site, so Blazor's diff can match frames
    /// across renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder => titleBuilder.AddContent(2, "Доски")));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n");

        builder.OpenComponent<FormPageName>(4);
        builder.AddComponentParameter(5, "Name", "Доски");
        builder.CloseComponent();
        builder.AddMarkupContent(6, "\r\n\r\n");

        builder.OpenComponent<WorkItemsBoard>(7);
        // ProjectId is bound from the long-constrained route segment and passed on every render.
        builder.AddComponentParameter(8, "ProjectId", ProjectId);
        builder.CloseComponent();
    }
}
