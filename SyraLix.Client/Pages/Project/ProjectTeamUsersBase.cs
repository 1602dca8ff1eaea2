/*
 * Drives an editable grid of project team members that the parent supplies through Users. A new
 * row is started with InsertRow and validated in SaveRow, and OnCreateRow sends it to the service
 * as an add-member command. DeleteRow sends a remove-member command. The component never changes
 * Users itself: after a successful add or remove it raises MemberAdded or MemberRemoved so the
 * parent can supply a fresh list. ObjectToInsert tracks the row being inserted and is cleared when
 * that row is saved, cancelled or deleted.
 */
using SyraLix.Shared.Models.ProjectTeams;
using SyraLix.Shared.Models.Users;
using Microsoft.AspNetCore.Components;
using Radzen;
using SyraLix.Services.Shared.ProjectTeams;
using SyraLix.Shared.Models;
using Microsoft.AspNetCore.Authorization;
using SyraLix.Shared.Constants;
using SyraLix.Client.Pages.Components;
using SyraLix.Client.Services.Notifications;

namespace SyraLix.Client.Pages.Project
{
    public class ProjectTeamUsersBase : ComponentBase
    {
        private const string SaveTeamNotificationTitle = "Сохранение команды";
        private const string UserSaveUnknownError = "Необходимо заполнить пользователя";

        [Inject] private IProjectTeamService _projectTeamService { get; set; } = null!;
        [Inject] private IUINotificationService _notificationService { get; set; } = null!;

        [Parameter] public List<ProjectTeamUserModel>? Users { get; set; }
        [Parameter] public EventCallback MemberAdded { get; set; }
        [Parameter] public EventCallback MemberRemoved { get; set; }

        protected RadzenDataGridEx<ProjectTeamUserModel> Grid { get; set; } = null!;
        protected ProjectTeamUserModel ObjectToInsert { get; set; } = null!;

        /// <summary>
        /// Row count for the grid. It is copied from Users.Count on each parameter set and
        /// incremented when a new row is inserted.
        /// </summary>
        protected int Count { get; set; }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
        }

        protected override void OnParametersSet()
        {
            if (Users != null)
            {
                Count = Users.Count;
            }
        }

        protected async Task InsertRow()
        {
            // The new row borrows the team id from the first existing member. Users must therefore
            // be non-null and non-empty here, because First throws on an empty list.
            var projectTeamId = Users!.First().ProjectTeamId;
            ObjectToInsert = new ProjectTeamUserModel()
            {
                ProjectTeamId = projectTeamId
            };
            await Grid.InsertRow(ObjectToInsert);
            Count++;
        }

        protected async Task OnCreateRow(ProjectTeamUserModel model)
        {
            if (model == null)
                return;
            var command = new ProjectTeamAddMemberCommand
            {
                ProjectTeamId = model.ProjectTeamId,
                UserId = model.UserId
            };
            var response = await _projectTeamService.AddMemberAsync(command);
            if (response.IsSuccessStatus)
            {
                _notificationService.SendSuccess(response.ResultInfo.Title, response.ResultInfo.Message, 4000);
                await MemberAdded.InvokeAsync();
            }
            else
            {
                // On failure the row is taken out of edit mode before the error is shown.
                Grid.CancelEditRow(model);
                _notificationService.SendError(response.ResultInfo.Title, response.ResultInfo.Message, 15 * 1000);
            }
        }

        protected async Task SaveRow(ProjectTeamUserModel model)
        {
            // A row with no user chosen is rejected with a warning and stays in edit mode.
            if (string.IsNullOrWhiteSpace(model.UserId))
            {
                _notificationService.SendWarning(SaveTeamNotificationTitle, UserSaveUnknownError, 4000);
                return;
            }

            if (model == ObjectToInsert)
            {
                ObjectToInsert = null!;
            }
            await Grid.UpdateRow(model);
        }

        protected void CancelEdit(ProjectTeamUserModel model)
        {
            if (model == ObjectToInsert)
            {
                ObjectToInsert = null!;
            }
            Grid.CancelEditRow(model);
        }

        protected async Task DeleteRow(ProjectTeamUserModel model)
        {
            if (model == null)
                return;
            if (model == ObjectToInsert)
            {
                ObjectToInsert = null!;
            }
            // Only rows already in the parent's list go to the service for removal. Any other row,
            // such as an unsaved new one, stops here.
            if (!Users!.Contains(model))
                return;

            var command = new ProjectTeamRemoveMemberCommand
            {
                ProjectTeamId = model.ProjectTeamId,
                UserId = model.UserId
            };
            var deleteResponse = await _projectTeamService.RemoveMemberAsync(command);
            if (deleteResponse.IsSuccessStatus)
            {
                // The parent is signalled before the success notification is shown.
                await MemberRemoved.InvokeAsync();
                _notificationService.SendSuccess(deleteResponse.ResultInfo.Title, deleteResponse.ResultInfo.Message, 4000);
            }
            else
            {
                _notificationService.SendError(deleteResponse.ResultInfo.Title, deleteResponse.ResultInfo.Message, 15 * 1000);
            }
        }
    }
}
