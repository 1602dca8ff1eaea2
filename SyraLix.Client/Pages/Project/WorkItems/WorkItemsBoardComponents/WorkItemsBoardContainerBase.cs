/*
 * Holds the board's shared work item list and the item currently being dragged or edited
 * (Payload), and turns list and card actions into work item service calls. Status and assignee
 * changes look up Payload in WorkItems by Id, send a command with the old and new values, and on
 * success update the local copy, raise the matching callback and show a success notice. Payload
 * must be set before either of those two methods is called. Deletion and plain refresh raise
 * OnStatusUpdated with null.
 */
using SyraLix.Client.Services.Notifications;
using SyraLix.Services.Shared.WorkItems;
using SyraLix.Shared.Models.WorkItems;
using Microsoft.AspNetCore.Components;

namespace SyraLix.Client.Pages.Project.WorkItems.WorkItemsBoardComponents;

public class WorkItemsBoardContainerBase : ComponentBase
{
    [Inject] private IWorkItemService _workItemService { get; set; }
    [Inject] private IUINotificationService _notificationService { get; set; }
    [Parameter] public List<WorkItemForBoardModel> WorkItems { get; set; }
    [Parameter] public RenderFragment ChildContent { get; set; }
    [Parameter] public EventCallback<WorkItemForBoardModel> OnStatusUpdated { get; set; }
    [Parameter] public EventCallback<string> OnAssignedUserUpdated { get; set; }
    public WorkItemForBoardModel Payload { get; set; }

    public async Task UpdateWorkItemStatusAsync(WorkItemStatus newStatus)
    {
        // SingleOrDefault returns null when Payload's item is no longer in the list, so nothing is
        // sent, and throws if two items share the Id.
        var workItem = WorkItems.SingleOrDefault(x => x.Id == Payload.Id);

        if (workItem is null)
            return;

        var command = new WorkItemChangeStatusCommand
        {
            WorkItemId = workItem.Id,
            OldStatus = workItem.Status,
            NewStatus = (int)newStatus
        };

        var response = await _workItemService.ChangeStatusAsync(command);

        if (response.IsSuccessStatus)
        {
            // The local item changes only after the service accepts, so a failed call leaves the
            // board as it was.
            workItem.Status = (int)newStatus;
            await OnStatusUpdated.InvokeAsync(Payload);

            _notificationService.SendSuccess(response.ResultInfo.Title, response.ResultInfo.Message, 4000);
        }
        else
        {
            // Error notices get a duration value of 15000, against 4000 for success notices.
            _notificationService.SendError(response.ResultInfo.Title, response.ResultInfo.Message, 15000);
        }
    }

    public async Task UpdateWorkItemAssignedUserAsync(string newUserId)
    {
        var workItem = WorkItems.SingleOrDefault(x => x.Id == Payload.Id);

        if (workItem is null)
            return;

        var command = new WorkItemChangeAssignedUserCommand
        {
            WorkItemId = workItem.Id,
            AssignedUserId = newUserId,
            PreviousAssignedUserId = workItem.AssignedUserId
        };

        var response = await _workItemService.ChangeAssignedUserAsync(command);

        if (response.IsSuccessStatus)
        {
            workItem.AssignedUserId = newUserId;
            await OnAssignedUserUpdated.InvokeAsync(newUserId);

            _notificationService.SendSuccess(response.ResultInfo.Title, response.ResultInfo.Message, 4000);
        }
        else
        {
            _notificationService.SendError(response.ResultInfo.Title, response.ResultInfo.Message, 15000);
        }
    }

    public async Task WorkItemDeleteAsync(long id)
    {
        var response = await _workItemService.DeleteAsync(id);

        if (response.IsSuccessStatus)
        {
            // Null instead of an item: this callback doubles as a general refresh signal for the
            // board.
            await OnStatusUpdated.InvokeAsync(null);

            _notificationService.SendSuccess(response.ResultInfo.Title, response.ResultInfo.Message, 4000);
        }
        else
        {
            _notificationService.SendError(response.ResultInfo.Title, response.ResultInfo.Message, 15000);
        }
    }

    /// <summary>
    /// No service call; it only asks the owner of the board to refresh.
    /// </summary>
    public async Task UpdateWorkItemAsync()
    {
        await OnStatusUpdated.InvokeAsync(null);
    }
}
