/*
 * Loads the users of the project's default team by ProjectId when the page initialises.
 * HandleMemberAdded and HandleMemberRemoved load the list again, and their signatures fit the
 * callbacks ProjectTeamUsersBase raises after a change. Users stays null until the first
 * successful load. A failed request sends an error notification and keeps the previous list.
 */
using Microsoft.AspNetCore.Components;
using SyraLix.Shared.Constants;
using SyraLix.Services.Shared.ProjectTeams;
using SyraLix.Shared.Models.ProjectTeams;
using Microsoft.AspNetCore.Authorization;
using SyraLix.Shared.Models;
using SyraLix.Client.Services.Notifications;

namespace SyraLix.Client.Pages.Project
{
    public class ProjectTeamsMainBase : ProjectComponentBase
    {
        protected List<ProjectTeamUserModel>? Users { get; set; }

        [Inject] private IProjectTeamService _projectTeamService { get; set; } = null!;
        [Inject] private IUINotificationService _notificationService { get; set; } = null!;

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            await LoadProjectTeams();
        }

        protected async Task HandleMemberAdded()
        {
            await LoadProjectTeams();
        }

        protected async Task HandleMemberRemoved()
        {
            await LoadProjectTeams();
        }

        /// <summary>
        /// Each successful call replaces Users with the list the service returns, so after an add
        /// or remove the grid gets the list as the service now reports it.
        /// </summary>
        private async Task LoadProjectTeams()
        {
            var query = new GetDefaultProjectTeamUsersQuery
            {
                ProjectId = ProjectId
            };
            var response = await _projectTeamService.GetDefaultProjectTeamUsersAsync(query);
            if (response.IsSuccessStatus)
            {
                Users = response.EntityResult;
            }
            else
            {
                _notificationService.SendError(response.ResultInfo.Title, response.ResultInfo.Message, 15 * 1000);
            }
        }
    }
}
