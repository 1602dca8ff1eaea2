/*
 * Drives the project board: it keeps the chosen filters, builds a GetWorkItemsForBoardQuery from
 * them, and reloads the work items after every filter change or status update. Each handler stores
 * its new value first and then calls LoadAsync, so the query always reflects the latest
 * selections.
 */
using Extensions;
using Microsoft.AspNetCore.Components;
using SyraLix.Client.Pages.Components;
using SyraLix.Client.Services.Notifications;
using SyraLix.Services.Shared.WorkItems;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.WorkItems;

namespace SyraLix.Client.Pages.Project.WorkItems.WorkItemsBoardComponents;

/// <summary>
/// Доска проекта: колонки по статусам и отбор (мои задачи, типы, этап, исполнитель).
/// </summary>
public class WorkItemsBoardBase : ComponentBase
{
    [Inject] private IWorkItemService _workItemService { get; set; }
    [Inject] private IUINotificationService _notificationService { get; set; }

    [Parameter] public long ProjectId { get; set; }

    protected List<WorkItemForBoardModel> WorkItems { get; set; }

    protected bool ShowMyTasks { get; set; }

    protected Dictionary<int, string> WorkItemTypes { get; } = AppEnumExtensions.GetDictionaryWithAttributeDescription<WorkItemType>();

    protected IEnumerable<int> SelectedWorkItemTypes { get; set; } = [];

    protected long? SelectedSprintId { get; set; }

    protected string SelectedUserId { get; set; }

    protected DictionaryDropDownDataGrid SubProjectsGrid { get; set; }

    /// <summary>
    /// OData filter that limits the sub-project list to this project; for ProjectId 7 it reads
    /// "ProjectId eq 7".
    /// </summary>
    protected string SubProjectsDefaultFilter => $"ProjectId eq {ProjectId}";

    /// <summary>
    /// Runs on every parameter change, so switching ProjectId reloads the board.
    /// </summary>
    protected override Task OnParametersSetAsync() => LoadAsync();

    protected Task ShowMyTasksChanged(bool value)
    {
        ShowMyTasks = value;
        return LoadAsync();
    }

    protected Task OnWorkItemTypeChanged(object value)
    {
        // A value that is not an int sequence clears the selection, which the server treats as all
        // types.
        SelectedWorkItemTypes = value as IEnumerable<int> ?? [];
        return LoadAsync();
    }

    protected Task OnSubProjectChange(long? value)
    {
        SelectedSprintId = value;
        return LoadAsync();
    }

    protected void SubProjectsLoaded(IEnumerable<DictionaryItemModel> subProjects)
    {
    }

    protected Task OnUserChange(string value)
    {
        SelectedUserId = value;
        return LoadAsync();
    }

    /// <summary>
    /// The changed item itself is not used; the whole list is reloaded.
    /// </summary>
    protected Task HandleStatusUpdated(WorkItemForBoardModel workItem) => LoadAsync();

    private async Task LoadAsync()
    {
        // When no sub-project is chosen, SprintId becomes 0, which the server treats as no sprint
        // filter.
        var response = await _workItemService.GetWorkItemsForBoard(new GetWorkItemsForBoardQuery
        {
            ProjectId = ProjectId,
            SprintId = SelectedSprintId ?? 0,
            WorkItemTypes = SelectedWorkItemTypes.ToList(),
            AssignedUserId = SelectedUserId,
            ShowMyTasks = ShowMyTasks
        });

        if (response.IsSuccessStatus)
        {
            WorkItems = response.EntityResult;
        }
        else
        {
            // On failure the previous WorkItems stay in place.
            _notificationService.SendError(response.ResultInfo.Title, response.ResultInfo.Message, 15000);
        }
    }
}
