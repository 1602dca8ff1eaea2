/*
 * Backs a dialog form that creates a time-sheet entry for the date passed in as a parameter. Three
 * dropdowns cascade: choosing a project refilters the sub-project grid and clears the activity
 * grid, and choosing a sub-project refilters the activity grid, with the chosen ids written into
 * the shared Model. An external-task search fills ExternalTasks and the description, and a later
 * selection resolves against that list. Submit checks the required fields, calls the time-sheet
 * service, and closes the dialog with true on success.
 */
using SyraLix.Client.Pages.Components;
using SyraLix.Client.Services.Notifications;
using SyraLix.Client.Services.TimeSheets;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.TimeSheets;
using Microsoft.AspNetCore.Components;
using Radzen;
using Radzen.Blazor;


namespace SyraLix.Client.Pages.TimeSheets
{
    public class TimeSheetAddBase : ComponentBase
    {
        private const string CreateTimeSheetTitle = "Создание объекта ТШ";

        [Inject] private ITimeSheetWasmService _timeSheetService { get; set; }
        [Inject] private DialogService _dialogService { get; set; }
        [Inject] private IUINotificationService _notificationService { get; set; }

        [Parameter]
        public DateTime TimeSheetDate { get; set; }

        /// <summary>
        /// Null until OnInitializedAsync creates it from TimeSheetDate.
        /// </summary>
        protected TimeSheetCreateCommand Model { get; set; }

        /// <summary>
        /// Not assigned anywhere in this class; both reload helpers skip the grid when it is null,
        /// so an early change only updates the model and leaves the filter string untouched.
        /// </summary>
        protected DictionaryDropDownDataGrid SubProjectsGrid { get; set; }
        protected DictionaryDropDownDataGrid ActivitiesGrid { get; set; }

        /// <summary>
        /// Filter text handed to the dependent grid, for example "ProjectId eq 5" after project 5
        /// is picked; it is rewritten only when the matching grid exists.
        /// </summary>
        protected string SubProjectDefaultFilter { get; set; }
        protected string ActivityDefaultFilter { get; set; }

        /// <summary>
        /// Holds the result of the most recent external-task lookup, which OnExternalTaskChanged
        /// searches by TaskId.
        /// </summary>
        protected List<ExternalTaskModel> ExternalTasks = new();
        #region Initialization Methods
        protected override async Task OnInitializedAsync()
        {
            Model = new TimeSheetCreateCommand { TimeSheetDate = TimeSheetDate };

            await base.OnInitializedAsync();
        }
        #endregion

        #region Submit Methods
        protected async Task Submit(TimeSheetCreateCommand model)
        {
            // A null model returns quietly, with no notification.
            if (model == null) { return; }

            // Checks run in a fixed order and stop at the first failure, so a form missing both
            // project and hours reports only the project; an id of zero or less counts as not
            // chosen, which is also what the change handlers store when a selection is cleared.
            if (model.ProjectId <= 0)
            {
                _notificationService.SendError(CreateTimeSheetTitle, "Необходимо выбрать проект", 15000);
                return;
            }

            if (model.SubProjectId <= 0)
            {
                _notificationService.SendError(CreateTimeSheetTitle, "Необходимо выбрать этап", 15000);
                return;
            }

            if (model.ActivityId <= 0)
            {
                _notificationService.SendError(CreateTimeSheetTitle, "Необходимо выбрать активность", 15000);
                return;
            }

            if (string.IsNullOrWhiteSpace(model.Description))
            {
                _notificationService.SendError(CreateTimeSheetTitle, "Необходимо заполнить описание", 15000);
                return;
            }

            if (model.Hours <= 0)
            {
                _notificationService.SendError(CreateTimeSheetTitle, "Необходимо указать часы", 15000);
                return;
            }

            try
            {
                var response = await _timeSheetService.CreateAsync(model);
                // On success the server's own title and message are shown and the dialog closes
                // with true; on failure the server message appears under the local title.
                if (response.IsSuccessStatus)
                {
                    _notificationService.SendSuccess(response.ResultInfo.Title, response.ResultInfo.Message, 4000);
                    _dialogService.Close(true);
                }
                else
                {
                    _notificationService.SendError(CreateTimeSheetTitle, response.ResultInfo.Message, 15000);
                }
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, goes into the notification.
                _notificationService.SendError(CreateTimeSheetTitle, ex.ToString(), 15000);
            }
        }

        /// <summary>
        /// A null value becomes 0; the activity reload with 0 also resets SubProjectId, so the
        /// activity grid is filtered to "SubProjectId eq 0" until a sub-project is chosen again.
        /// </summary>
        protected async Task OnProjectChange(object value, TimeSheetCreateCommand model)
        {
            await ReloadSubProjects(((long?)value ?? 0), model);
            await ReloadActivities(0, model);
        }

        protected async Task OnSubProjectChange(object value, TimeSheetCreateCommand model)
        {
            // Cleared before the reload so that an activity chosen under the previous sub-project
            // is not kept.
            model.ActivityId = 0;
            await ReloadActivities(((long?)value ?? 0), model);
        }

        protected void OnActivityChange(object value, TimeSheetCreateCommand model)
        {
            model.ActivityId = ((long?)value ?? 0);
        }

        private async Task ReloadSubProjects(long projectId, TimeSheetCreateCommand model)
        {
            if (model != null && model.ProjectId != projectId)
            {
                model.ProjectId = projectId;
            }

            if (SubProjectsGrid != null)
            {
                SubProjectDefaultFilter = $"{nameof(TimeSheetCreateCommand.ProjectId)} eq {projectId}";
                await SubProjectsGrid.ReloadData(SubProjectDefaultFilter);
            }
        }

        private async Task ReloadActivities(long subProjectId, TimeSheetCreateCommand model)
        {
            if (model != null)
            {
                // This assignment is the only place where a chosen sub-project id reaches the
                // model.
                model.SubProjectId = subProjectId;
            }

            if (ActivitiesGrid != null)
            {
                ActivityDefaultFilter = $"{nameof(TimeSheetCreateCommand.SubProjectId)} eq {subProjectId}";
                await ActivitiesGrid.ReloadData(ActivityDefaultFilter);
            }
        }

        protected async Task GetExternalTasks(TimeSheetCreateCommand model, LoadDataArgs args)
        {
            // The typed search text becomes the description even if no task matches, so free text
            // is kept as typed.
            model.Description = args.Filter;

            // Cleared before the guard, so a blank filter or a missing project leaves the list
            // empty rather than showing stale results.
            ExternalTasks = [];
            if (model.ProjectId <= 0 || string.IsNullOrWhiteSpace(args.Filter)) { return; }

            var projectInfo = new TimeSheetGetExternalTaskInfoQuery { ProjectId = model.ProjectId, ExternalTaskId = args.Filter };
            var response = await _timeSheetService.GetExternalTaskInfoAsync(projectInfo);
            if (response.IsSuccessStatus && response.EntityResult.Any())
            {
                ExternalTasks = response.EntityResult;
            }
        }

        protected void OnExternalTaskChanged(TimeSheetCreateCommand model, dynamic args)
        {
            // The raw selected value is stored first; it is replaced by the task's title, id and
            // link only when a task with that TaskId is in the last lookup result.
            model.Description = args;

            if (ExternalTasks == null || !ExternalTasks.Any()) { return; }

            var task = ExternalTasks.FirstOrDefault(t => t.TaskId == args);
            if (task == null) { return; }

            model.Description = task.TaskTitle;
            model.ExternalTaskId = task.TaskId;
            model.ExternalTaskUrl = task.TaskLink;
        }

        #endregion
    }
}
