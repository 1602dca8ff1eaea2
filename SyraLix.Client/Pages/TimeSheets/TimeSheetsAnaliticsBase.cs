/*
 * Analytics page that shows hours per activity for a chosen project, sub-project, set of users and
 * date range, which defaults to the current month. Initialisation reads the current user, four
 * role flags and the user list. Project and sub-project changes update the selected ids, and a
 * project change also reloads the sub-project grid. Every change then runs FilterChanged, which
 * checks that enough is selected and that role rules hold before it requests the hours. The two
 * default-filter methods supply OData filters for the dropdown grids, based on role and the
 * selected project.
 */
using Microsoft.AspNetCore.Components;
using Radzen;
using Radzen.Blazor;
using SyraLix.Shared;
using SyraLix.Shared.Models;
using SyraLix.Client.Services.Users;
using SyraLix.Services.Shared.TimeSheets;
using SyraLix.Shared.Models.TimeSheets;
using SyraLix.Client.Services.Notifications;
using SyraLix.Client.Pages.Components;

namespace SyraLix.Client.Pages.TimeSheets
{
    public class TimeSheetsAnaliticsBase : ComponentBase
    {
        [Inject] private IUserWasmService UserService { get; set; }
        [Inject] private ITimeSheetsAnaliticsService TimeSheetsAnaliticsService { get; set; }
        [Inject] private IUINotificationService NotificationService { get; set; }

        protected IEnumerable<UserInfoModel> Users { get; set; }
        protected List<TimeSheetsHoursByActivityModel> HoursByActivity { get; set; }

        protected RadzenDropDownDataGrid<long> ProjectsGrid;
        protected IEnumerable<ProjectShortModel> Projects;
        protected int Count { get; set; }
        protected bool IsLoading { get; set; }

        protected DateTime StartDate { get; set; }
        protected DateTime EndDate { get; set; }

        /// <summary>
        /// A value of 0 means nothing is selected. This value is also passed to the analytics
        /// service in that case.
        /// </summary>
        protected long SelectedProjectId { get; set; }
        protected long SelectedSubProjectId { get; set; }

        private string CurrentUserId { get; set; }
        private bool IsCurrentUserApprover { get; set; }
        private bool IsCurrentUserTsAdmin { get; set; }
        private bool IsCurrentUserAdmin { get; set; }
        protected bool IsCurrentUserSimpleUser { get; set; }

        private const string GetAnalitics = "Просмотр аналитики";
        private const string MustSelectProject = "Необходимо выбрать проект";

        /// <summary>
        /// This stays null until the grid is attached, so ReloadSubProjects checks it before use.
        /// </summary>
        protected DictionaryDropDownDataGrid SubProjectsGrid { get; set; }
        /// <summary>
        /// Holds the chosen user ids. FilterChanged overwrites it with only the current user's id
        /// for simple users.
        /// </summary>
        public IEnumerable<string> UserIds { get; set; }

        protected override async Task OnInitializedAsync()
        {
            StartDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            EndDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month));

            CurrentUserId = await UserService.CurrentUserIdAsync();

            IsCurrentUserApprover = await UserService.IsInRoleAsync(UserConstants.RoleNameTimeSheetApprover);
            IsCurrentUserTsAdmin = await UserService.IsInRoleAsync(UserConstants.RoleNameTimeSheetAdmin);
            IsCurrentUserAdmin = await UserService.IsInRoleAsync(UserConstants.RoleNameAdmin);
            IsCurrentUserSimpleUser = await UserService.IsInRoleAsync(UserConstants.RoleNameTimeSheetUser);

            await base.OnInitializedAsync();

            // An empty filter string is passed, and Data is read from EntityResult without
            // checking the response status.
            ApiResponseModel<ODataResponceModel<UserInfoModel>> newResult = await UserService.GetItemsShortAsync("");
            Users = newResult.EntityResult.Data;
        }


        public string ProjectsDefaultFilter()
        {
            // The admin roles are checked first, so an admin who is also an approver is not
            // limited to their own projects.
            if (IsCurrentUserAdmin || IsCurrentUserTsAdmin)
                return "";
            else if (IsCurrentUserApprover)
                return $"ApproverId eq '{CurrentUserId}'";
            else
                return "";
        }

        public string SubProjectsDefaultFilter()
        {
            // With no project selected, the filter becomes "ProjectId eq 0" rather than an empty
            // string, so the sub-project list is not requested unfiltered.
            if (SelectedProjectId > 0)
                return $"ProjectId eq {SelectedProjectId}";
            else
                return "ProjectId eq 0";
        }
        protected async Task OnChangeProject(object value)
        {
            // A cleared selection arrives as null and maps to 0. Any other value is unboxed to
            // long directly. The sub-project is reset because the old one may belong to the
            // previous project. The grid reloads before the hours are fetched.
            SelectedProjectId = value is null ? 0 : (long)value;
            SelectedSubProjectId = 0;

            await ReloadSubProjects();
            await FilterChanged();
        }

        protected async Task OnChangeSubProject(object value)
        {
            SelectedSubProjectId = value is null ? 0 : (long)value;
            await FilterChanged();
        }

        protected async Task OnChangeUser(object value)
        {
            // The value is ignored, so this relies on UserIds already holding the new selection.
            await FilterChanged();
        }

        protected async Task FilterChanged()
        {
            // With no project and no users, for example SelectedProjectId 0 and UserIds null, the
            // results are cleared and no request is sent.
            if (SelectedProjectId <= 0 && (UserIds is null || !UserIds.Any()))
            {
                HoursByActivity = [];
                return;
            }

            // Если текущий пользователь - согласователь, то проект обязательно должен быть выбран из списка доступных.
            // Только в этом случае можно посмотреть аналитику по всем пользователям.
            if (IsCurrentUserApprover && !IsCurrentUserAdmin && !IsCurrentUserTsAdmin && SelectedProjectId <= 0)
            {
                NotificationService.SendInfo(GetAnalitics, MustSelectProject, 4000);
                return;
            }

            // This assignment persists in UserIds, so later requests keep the single id even if
            // the picker changes.
            if (IsCurrentUserSimpleUser)
                UserIds = [CurrentUserId];

            // The sub-project id is 0 when none is chosen. The dates are the page's StartDate and
            // EndDate.
            ApiResponseModel<List<TimeSheetsHoursByActivityModel>> result = await TimeSheetsAnaliticsService.GetHoursByActivityAsync(
                SelectedProjectId, SelectedSubProjectId, UserIds, StartDate, EndDate);

            if (result.IsSuccessStatus)
            {
                HoursByActivity = result.EntityResult;
            }
            else
            {
                // On failure, HoursByActivity keeps its previous contents.
                NotificationService.SendError(result.ResultInfo.Title, result.ResultInfo.Message, 15000);
            }
        }

        private async Task ReloadSubProjects()
        {
            if (SubProjectsGrid is not null)
            {
                // This builds the same filter that SubProjectsDefaultFilter produces for the
                // current project id.
                var newFilter = $"ProjectId eq {SelectedProjectId}";
                await SubProjectsGrid.ReloadData(newFilter);
            }
        }
    }
}
