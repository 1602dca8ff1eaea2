/*
 * One board column for a single status. On each parameter set it refills its own list with the
 * container's items of that status. Drag enter and leave set dropClass for styling. A drop asks
 * the container to move Payload into this column's status. The other handlers pass card events on
 * to the container.
 */
using SyraLix.Shared.Models.WorkItems;
using Microsoft.AspNetCore.Components;

namespace SyraLix.Client.Pages.Project.WorkItems.WorkItemsBoardComponents;

public class WorkItemsBoardListBase : ComponentBase
{
    [CascadingParameter] public WorkItemsBoardContainer Container { get; set; }

    [Parameter] public WorkItemStatus ListStatus { get; set; }
    [Parameter] public WorkItemStatus[] AllowedStatuses { get; set; }
    protected List<WorkItemForBoardModel> WorkItems = new List<WorkItemForBoardModel>();

    protected override void OnParametersSet()
    {
        // Cleared first so repeated parameter sets do not add the same items twice.
        WorkItems.Clear();
        WorkItems.AddRange(Container.WorkItems.Where(x => x.Status == (int)ListStatus));
    }

    protected string dropClass = "";

    protected void HandleDragEnter()
    {
        // Dragging over the item's own column leaves dropClass unchanged.
        if ((int)ListStatus == Container.Payload.Status)
            return;

        // AllowedStatuses lists the source statuses accepted here and is checked against the
        // dragged item's current status; null accepts any. With [New], only items now in New get
        // "can-drop".
        if (AllowedStatuses != null && !AllowedStatuses.Contains((WorkItemStatus)Container.Payload.Status))
        {
            dropClass = "no-drop";
            return;
        }

        dropClass = "can-drop";
    }

    protected void HandleDragLeave()
    {
        dropClass = "";
    }

    protected async Task HandleDrop()
    {
        // Reset first so the highlight clears even when the drop is rejected.
        dropClass = "";

        // Repeated because a drop is not gated by dropClass.
        if (AllowedStatuses != null && !AllowedStatuses.Contains((WorkItemStatus)Container.Payload.Status))
            return;

        await Container.UpdateWorkItemStatusAsync(ListStatus);
    }

    protected async Task HandleWorkItemUpdated()
    {
        await Container.UpdateWorkItemAsync();
    }

    protected async Task HandleWorkItemAssignedUserChanged(string newUserId)
    {
        await Container.UpdateWorkItemAssignedUserAsync(newUserId);
    }

    protected async Task HandleWorkItemDeleted(long id)
    {
        await Container.WorkItemDeleteAsync(id);
    }
}
