/*
 * Loads one month of resource-plan lines page by page from the project service and answers, per
 * user and day, how many hours are planned and which work makes them up. The data list calls
 * LoadData with paging arguments, and LoadData stores the page in Objects and the total in
 * ObjectsCount. GetHours and ShowTooltip then read only that loaded page. Each parameter change
 * reloads the list, so a new period or filter set fetches fresh data.
 */
using SyraLix.Client.Services.Notifications;
using Extensions;
using SyraLix.Services.Shared.Projects;
using SyraLix.Services.Shared.Users;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.Projects;
using Microsoft.AspNetCore.Components;
using Radzen;
using Radzen.Blazor;
using System.Text;

namespace SyraLix.Client.Pages.ResourcePlan
{
    public class ResourcePlanLinesBase : ComponentBase
    {
        #region Parameters

        [Parameter] public DateTime Period { get; set; }

        [Parameter]
        public IEnumerable<(int DayNumber, string DayOfWeek, int Year, int Month)> DaysOfMonth { get; set; }

        [Parameter] public List<long> ProjectIds { get; set; }
        [Parameter] public List<string> UserIds { get; set; }

        #endregion Parameters

        #region Variables

        protected int ObjectsCount { get; set; }

        protected bool IsLoading { get; private set; }

        #endregion Variables

        #region Dependency Injection

        [Inject] private IUINotificationService NotificationService { get; set; }
        [Inject] private IProjectService _projectService { get; set; }
        [Inject] private TooltipService tooltipService { get; set; }

        #endregion Dependency Injection

        #region Override Methods

        protected List<ResourcePlanDataLine>? Objects { get; set; }
        protected RadzenDataList<ResourcePlanDataLine> DataList { get; set; }

        /// <summary>
        /// DataList is null until the list has rendered and been bound, so the first parameter set
        /// does nothing here; each later change to period, days or filters reloads the list, which
        /// in turn calls LoadData.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            if (DataList == null) return;

            await DataList.Reload();
        }

        #endregion Override Methods

        #region Methods

        protected async Task LoadData(LoadDataArgs args)
        {
            IsLoading = true;

            // Null or empty filters are sent as empty lists, Skip falls back to 0 and Top to the
            // client page-size constant when the list supplies none.
            var request = new GetResourcePlanDataRequest
            {
                Year = Period.Year,
                Month = Period.Month,
                ProjectIds = ProjectIds is { Count: > 0 } ? ProjectIds : [],
                UserIds = UserIds is { Count: > 0 } ? UserIds : [],
                Skip = args.Skip ?? 0,
                Top = args.Top ?? ClientPagesConstants.DataGridTop
            };

            var apiResponseModel = await _projectService.GetResourcePlan(request).ConfigureAwait(false);

            // On failure Objects and ObjectsCount keep the previous page's values, and the error
            // is shown with a duration of 15000.
            if (apiResponseModel.IsSuccessStatus == true)
            {
                Objects = apiResponseModel.EntityResult.Data;
                ObjectsCount = apiResponseModel.EntityResult.Count;
            }
            else
            {
                NotificationService.SendError(apiResponseModel.ResultInfo.Title, apiResponseModel.ResultInfo.Message, 15000d);
            }

            IsLoading = false;
        }

        /// <summary>
        /// Sums HoursPerDay over every capacity of every loaded line for this user whose Date
        /// equals midnight of the given day; for example, capacities of 4 and 3.5 hours give 7.5.
        /// Users not on the current page give 0.
        /// </summary>
        protected decimal GetHours(string userId, int year, int month, int day)
        {
            if (Objects == null) return 0M;

            var date = new DateTime(year, month, day);
            // Saturday and Sunday always give 0, even when capacities exist for that date.
            if (date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday) return 0M;

            return Objects.Where(o => o.UserId == userId)
                .SelectMany(o => o.Capacities.Where(cap => cap.Date == date))
                .Sum(cap => cap.HoursPerDay);
        }

        /// <summary>
        /// Opens a tooltip listing project, sub-project, activity and hours, one line per capacity
        /// that GetHours would sum for the same user and day.
        /// </summary>
        protected void ShowTooltip(ElementReference elementReference, string userId, int year, int month,
            int day, TooltipOptions options = null)
        {
            if (Objects == null) return;
            var stringBuilder = new StringBuilder();
            var date = new DateTime(year, month, day);
            if (date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday) return;
            var caps  = Objects.Where(o => o.UserId == userId)
                .SelectMany(o => o.Capacities.Where(cap => cap.Date == date));

            // With no matching capacity nothing opens, so empty days show no tooltip.
            if (!caps.Any()) return;

            foreach (var cap in caps)
            {
                stringBuilder.AppendLine(
                    $"{cap.ProjectName} / {cap.SubProjectName} / {cap.ActivityName} / {cap.HoursPerDay}; ");
            }

            tooltipService.Open(elementReference, stringBuilder.ToString(), options);
        }

        #endregion Methods
    }
}
