/*
 * Builds the request for an Excel export of time sheets over a date range, defaulting to the
 * current calendar month. Initialisation resolves the current user and roles, then loads the
 * project list; approvers see only projects they approve. Choosing projects loads their
 * sub-projects, and choosing sub-projects loads their activities, each through an OData "in"
 * filter. User choices arrive through SelectedUsersChanged. Submit sets the query's user ids by
 * role and hands the query to the time sheet service for download, showing any exception as an
 * error notification.
 */
using SyraLix.Client.Services.Notifications;
using SyraLix.Client.Services.TimeSheets;
using SyraLix.Client.Services.Users;
using SyraLix.Services.Shared.Projects;
using SyraLix.Services.Shared.SubProjects;
using SyraLix.Services.Shared.TimeSheetActivities;
using SyraLix.Shared;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.TimeSheets;
using Microsoft.AspNetCore.Components;
using Radzen;
using Radzen.Blazor;

namespace SyraLix.Client.Pages.TimeSheets;

public class TimeSheetDownloadExcelPageBase : ComponentBase
{
    [Inject] private IUserWasmService UserService { get; set; }
    [Inject] private IProjectService ProjectService { get; set; }
    [Inject] private ISubProjectService SubProjectService { get; set; }

    [Inject] private ITimeSheetActivityService TimeSheetActivityService { get; set; }
    [Inject] private ITimeSheetWasmService TimeSheetService { get; set; }
    [Inject] private IUINotificationService NotificationService { get; set; }

    public TimeSheetGetExcelQuery Model { get; set; }

    protected string CurrentUserId { get; set; }
    protected bool IsCurrentUserApprover { get; set; }
    protected bool IsCurrentUserSimpleUser { get; set; }

    protected IEnumerable<ProjectShortModel> Projects { get; set; }
    protected RadzenDropDown<IEnumerable<long>> ProjectsDropDown { get; set; }

    protected IEnumerable<SubProjectShortModel> SubProjects { get; set; }
    protected RadzenDropDown<IEnumerable<long>> SubProjectsDropDown { get; set; }

    protected IEnumerable<TimeSheetActivityShortModel> Activities { get; set; }
    protected RadzenDropDown<IEnumerable<long>> ActivitiesDropDown { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // The range covers the whole current month: the start is day 1, and the end is day
        // DaysInMonth, so a 30-day month ends on day 30. Both dates come from separate
        // DateTime.Now reads.
        var startDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
        var endDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month));

        Model = new TimeSheetGetExcelQuery()
        {
            StartDate = startDate,
            EndDate = endDate
        };

        // The user id is read before the role checks because both the approver project filter and
        // Submit depend on it.
        CurrentUserId = await UserService.CurrentUserIdAsync();
        await base.OnInitializedAsync();

        // The roles are checked independently, so a user can be both. The approver flag only
        // shapes the project filter, and the simple-user flag only shapes Submit.
        IsCurrentUserApprover = await UserService.IsInRoleAsync(UserConstants.RoleNameTimeSheetApprover);
        IsCurrentUserSimpleUser = await UserService.IsInRoleAsync(UserConstants.RoleNameTimeSheetUser);

        // Approvers get a filter matching ApproverId to their own id. Everyone else passes an
        // empty filter string.
        var projectFilter = IsCurrentUserApprover ? $"ApproverId eq '{CurrentUserId}'" : "";
        ApiResponseModel<ODataResponceModel<ProjectShortModel>> newResult = await ProjectService.GetItemsShortAsync(projectFilter);
        Projects = newResult.EntityResult.Data;
    }

    protected async Task Submit(TimeSheetGetExcelQuery model)
    {
        if (model is null)
            return;

        // A simple user always exports only their own time sheets, whatever is selected in the
        // user picker. Other users export SelectedUsers, which starts as an empty list rather than
        // null.
        if (IsCurrentUserSimpleUser)
            model.UserIds = new List<string>() { CurrentUserId };
        else
            model.UserIds = SelectedUsers;

        try
        {
            await TimeSheetService.DownloadTimeSheetsAsync(model);
        }
        catch (Exception ex)
        {
            // The notification shows the full exception text, including the stack trace, instead
            // of only the message.
            NotificationService.SendError("Загрузка файла", ex.ToString(), 15000);
        }
    }


    protected async Task OnChangeProject(object value)
    {
        // The "as" cast yields null when the dropdown value is not an IEnumerable<long>. That case
        // and an empty selection both clear the sub-project list without a request.
        var projectIds = value as IEnumerable<long>;
        if (projectIds is not null && projectIds.Any())
        {
            // For example, project ids 3 and 7 produce the filter "ProjectId in (3,7)".
            var strFilter = $"ProjectId in ({string.Join(',', projectIds)})";
            ApiResponseModel<ODataResponceModel<SubProjectShortModel>> result = await SubProjectService.GetItemsShortAsync(strFilter);
            SubProjects = result.EntityResult.Data;
        }
        else
        {
            SubProjects = [];
        }
    }

    protected async Task OnChangeSubProject(object value)
    {
        // This mirrors OnChangeProject one level down. The selected sub-project ids filter
        // activities, and a null or empty selection clears them.
        var ids = value as IEnumerable<long>;
        if (ids is not null && ids.Any())
        {
            var strFilter = $"SubProjectId in ({string.Join(',', ids)})";
            ApiResponseModel<ODataResponceModel<TimeSheetActivityShortModel>> result = await TimeSheetActivityService.GetItemsShortAsync(strFilter);
            Activities = result.EntityResult.Data;
        }
        else
        {
            Activities = [];
        }
    }


    protected void SelectedUsersChanged(List<string> values)
    {
        SelectedUsers = values;
    }

    /// <summary>
    /// Initialised to an empty list so that Submit assigns a non-null list even before any user is
    /// picked.
    /// </summary>
    protected List<string> SelectedUsers { get; set; } = new();

    /// <summary>
    /// Built once per page instance from the TimeSheetStatus enum. Each key/description pair
    /// becomes an item with that Id and Name for the status picker.
    /// </summary>
    protected readonly List<EnumItemModel> Statuses = Extensions.AppEnumExtensions.GetDictionaryWithAttributeDescription<TimeSheetStatus>()
        .Select(kv => new EnumItemModel() { Id = kv.Key, Name = kv.Value }).ToList();
}
