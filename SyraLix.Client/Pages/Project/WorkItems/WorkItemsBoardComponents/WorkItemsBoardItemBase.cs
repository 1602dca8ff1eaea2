/*
 * One card on the board, which passes its actions upward through callbacks and records itself as
 * the cascaded Container's Payload. A later drop or assignment in the container then acts on that
 * item. It also computes a progress percentage and a display name for the item type.
 */
using SyraLix.Shared.Models.WorkItems;
using Microsoft.AspNetCore.Components;
using Extensions;

namespace SyraLix.Client.Pages.Project.WorkItems.WorkItemsBoardComponents;

public class WorkItemsBoardItemBase : ComponentBase
{
    [Parameter] public WorkItemForBoardModel WorkItem { get; set; }
    [CascadingParameter] public WorkItemsBoardContainer Container { get; set; }
    [Parameter] public EventCallback WorkItemUpdated { get; set; }
    [Parameter] public EventCallback<string> WorkItemAssignedUserChanged { get; set; }
    [Parameter] public EventCallback<long> WorkItemDeleted { get; set; }

    /// <summary>
    /// Integer percent of CompletedWork over OriginalEstimate, rounded up; a missing or zero
    /// estimate gives 0 instead of dividing by zero. For example, 5 done of 10 gives 50. Nothing
    /// caps it, so work beyond the estimate gives more than 100.
    /// </summary>
    protected int WorkItemProgress => (WorkItem.OriginalEstimate ?? 0) != 0
        ? (int)Math.Ceiling((WorkItem.CompletedWork ?? 0) * 100 / (WorkItem.OriginalEstimate ?? 0))
        : 0;

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }

    protected string WorkItemTypeName => ((WorkItemType)WorkItem.ItemType).GetDescription();

    protected void HandleDragStart(WorkItemForBoardModel selectedWorkItem)
    {
        // The column's drag and drop handlers read this Payload to know which item is moving.
        Container.Payload = selectedWorkItem;
    }

    protected async Task OnAssignedUserChange(object value, WorkItemForBoardModel workItem)
    {
        var assignedUserId = (string)value;

        // Set before the blank check, so clearing the selection still changes Payload.
        Container.Payload = workItem;


        // A blank or whitespace id forwards nothing, so the assignee cannot be cleared from here.
        if (string.IsNullOrWhiteSpace(assignedUserId))
            return;

        await WorkItemAssignedUserChanged.InvokeAsync(assignedUserId);
    }

    protected async Task HandleWorkItemDialogClosed()
    {
        await WorkItemUpdated.InvokeAsync();
    }

    protected async Task DeleteItem(long id)
    {
        await WorkItemDeleted.InvokeAsync(id);
    }
}
