/*
 * Edit form for one work item, shown in a dialog. OnInitializedAsync fetches the item and copies
 * its tags into a separate list. The first render then filters the activity dropdown by the item's
 * sprint. Change handlers write dropdown selections straight into WorkItem, and Submit sends the
 * editable fields as one update command, closing the dialog with true on success. Tags are not
 * part of Submit: each add or remove is its own service call, and the local list changes only
 * after the server confirms it.
 */
using SyraLix.Client.Services.Notifications;
using Extensions;
using SyraLix.Services.Shared.WorkItems;
using SyraLix.Shared.Models.WorkItems;
using Microsoft.AspNetCore.Components;
using Radzen;
using Radzen.Blazor;
using SyraLix.Client.Pages.Components;
using SyraLix.Shared.Models;

namespace SyraLix.Client.Pages.Project.WorkItems;

public class WorkItemFormBase : ComponentBase
{
    [Inject]
    private IWorkItemService WorkItemService {get;set;}

    [Parameter]
    public long WorkItemId { get; set; }

    [Inject]
    private IUINotificationService _notificationService { get;set; }

    [Inject]
    private DialogService _dialogService { get;set; }

    protected WorkItemModel WorkItem{get;set;}

    protected string ActivityDefaultFilter { get; set; }

    protected List<TagModel> WorkItemTags {get;set;}
    protected DictionaryDropDownDataGrid ActivitiesGrid { get; set; }

    /// <summary>
    /// This is evaluated on each read and needs WorkItem to be loaded; for ProjectId 7 it yields
    /// "ProjectId eq 7".
    /// </summary>
    protected string SubProjectsDefaultFilter => $"{nameof(WorkItemModel.ProjectId)} eq {WorkItem.ProjectId}";

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        
        var apiResult = await WorkItemService.GetItemAsync(WorkItemId);

        if (apiResult.IsSuccessStatus)
        {
            WorkItem = apiResult.EntityResult;
            // A null Tags list becomes an empty list. The copies are new TagModel objects, so
            // adding to or removing from this list does not change WorkItem.Tags.
            WorkItemTags = WorkItem?.Tags ==  null ? new List<TagModel>() : WorkItem.Tags.Select(t => new TagModel{Id = t.Id, Tag = t.Tag}).ToList();
        }
        else
        {
            // On failure WorkItem stays null.
            _notificationService.SendError(apiResult.ResultInfo.Title, apiResult.ResultInfo.Message, 15000);
        }
    }

    /// <summary>
    /// Maps each enum value to the description from its attribute, for use by the form's dropdowns.
    /// </summary>
    protected readonly Dictionary<int,string> Statuses = AppEnumExtensions.GetDictionaryWithAttributeDescription<WorkItemStatus>();
    protected readonly Dictionary<int,string> ValueAreas = AppEnumExtensions.GetDictionaryWithAttributeDescription<WorkItemValueArea>();
    protected readonly Dictionary<int,string> Priorities = AppEnumExtensions.GetDictionaryWithAttributeDescription<WorkItemPriority>();

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // ActivitiesGrid is only assigned once the component has rendered, so the activity filter
        // cannot be applied during initialization.
        if (!firstRender)
            return;

        await ReloadActivities();
    }

    protected async Task Submit(WorkItemModel model)
    {
        // A null model sends nothing and leaves the dialog open.
        if (model != null)
        {
            var apiResult = await WorkItemService.UpdateAsync(new WorkItemUpdateCommand
            {
                Id = model.Id,
                Name = model.Name,
                Description= model.Description,
                Status = model.Status,
                ItemType = model.ItemType,
                ValueArea = model.ValueArea,
                ActivityId = model.ActivityId,
                Priority = model.Priority,
                AssignedUserId = model.AssignedUserId,
                StartDate = model.StartDate,
                TargetDate = model.TargetDate,
                DeadlineDate = model.DeadlineDate,
                OriginalEstimate = model.OriginalEstimate,
                RemainingWork = model.RemainingWork,
                CompletedWork = model.CompletedWork,
                ParentId = model.ParentId,
                SprintId = model.SprintId,
                }
            );

            if (apiResult.IsSuccessStatus)
            {
                _notificationService.SendSuccess(apiResult.ResultInfo.Title, apiResult.ResultInfo.Message, 4000);
                // Closing with true hands that result back to whoever awaited the dialog.
                _dialogService.Close(true);
            }
            else
            {
                _notificationService.SendError(apiResult.ResultInfo.Title, apiResult.ResultInfo.Message, 15000);
            }
        }
    }

    protected void OnAssignedUserChange(object value)
    {
        WorkItem.AssignedUserId = (string)value;
    }

    protected void OnProjectChange(object value)
    {
        // An unboxing cast, so value must be a boxed long or an InvalidCastException is thrown.
        WorkItem.ProjectId = (long)value;
    }

    protected async Task OnSubProjectChange(object value)
    {
        // Changing the sprint changes which activities are valid, so the activity list is filtered
        // again.
        WorkItem.SprintId = (long?)value;
        await ReloadActivities();
    }

    protected void OnActivityChange(object value)
    {
        WorkItem.ActivityId = (long?)value;
    }

    protected void OnParentChange(object value)
    {
        WorkItem.ParentId = (long?)value;
    }

    protected async Task OnTagAdded(string tag)
    {
        // The check is an exact, case-sensitive match; a duplicate is ignored without a request.
        if (WorkItemTags.Any(t => t.Tag == tag))
        {
            return;
        }
        
        var command = new WorkItemAddTagCommand()
        {
            Tag = tag,
            WorkItemId = WorkItem.Id,
        };

        var apiResult = await WorkItemService.AddTagAsync(command);

        if (apiResult.IsSuccessStatus)
        {
            // The server-assigned Id is stored so OnTagRemoved can find this tag later.
            WorkItemTags.Add(new TagModel{Id = apiResult.EntityResult.Id, Tag = apiResult.EntityResult.Tag});
        }
        else
        {
            _notificationService.SendError(apiResult.ResultInfo.Title, apiResult.ResultInfo.Message, 15000);
        }
    }

    protected async Task OnTagRemoved(long tagId)
    {
        var command = new WorkItemRemoveTagCommand
        {
            TagId = tagId,
            WorkItemId = WorkItem.Id,
        };

        var apiResult = await WorkItemService.RemoveTagAsync(command);

        if (apiResult.IsSuccessStatus)
        {
            // If the tag is not in the local list, the successful removal leaves the list
            // unchanged.
            var tagToRemove = WorkItemTags.FirstOrDefault(t => t.Id == tagId);
            if (tagToRemove is not null)
            {
                WorkItemTags.Remove(tagToRemove);
            }
        }
        else
        {
            _notificationService.SendError(apiResult.ResultInfo.Title, apiResult.ResultInfo.Message, 15000);
        }
    }

    private async Task ReloadActivities()
    {
        // Null before the first render, in which case nothing is reloaded.
        if (ActivitiesGrid != null)
        {
            // Without a sprint the filter is "SubProjectId eq -1"; with SprintId 12 it is
            // "SubProjectId eq 12".
            var subProjectId = WorkItem.SprintId ?? -1;
            ActivityDefaultFilter = $"SubProjectId eq {subProjectId}";
            await ActivitiesGrid.ReloadData(ActivityDefaultFilter);
        }
    }
}
