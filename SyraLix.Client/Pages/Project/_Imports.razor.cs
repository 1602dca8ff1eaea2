/*
 * Component with an empty render tree; it only carries the ProjectLayout layout attribute.
 */
using Microsoft.AspNetCore.Components;
using SyraLix.Client.Shared;

namespace SyraLix.Client.Pages.Project;

[Layout(typeof(ProjectLayout))]
public class _Imports : ComponentBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
    }
}
