/*
 * Wraps the board's lists in a div with class workitems-container. It then cascades the container
 * instance itself over its ChildContent, so nested components can obtain it through a cascading
 * parameter.
 */
using SyraLix.Client.Shared;
using Microsoft.AspNetCore.Components;

namespace SyraLix.Client.Pages.Project.WorkItems.WorkItemsBoardComponents
{
    [Layout(typeof(ProjectLayout))]
    public class WorkItemsBoardContainer : WorkItemsBoardContainerBase
    {
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "workitems-container");
            // The cascaded value is this, with no name, so descendants match it by type.
            __Blazor.SyraLix.Client.Pages.Project.WorkItems.WorkItemsBoardComponents.WorkItemsBoardContainer.TypeInference.CreateCascadingValue_0(__builder, 2, 3, 
this
            , 4, (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddContent(5, 
ChildContent
                );
            }
            ));
            __builder.CloseElement();
        }
    }
}
