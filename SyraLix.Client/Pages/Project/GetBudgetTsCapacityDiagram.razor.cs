/*
 * Fetches the budget timesheet capacity diagram rows for the project given by ProjectId and
 * exposes them to the markup through Data. Loading is true while the request runs. A failed
 * response sends an error notification and leaves Data holding the previous rows, or null if no
 * request has succeeded yet.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using SyraLix.Shared.Models;
using SyraLix.Client.Services.Notifications;
using SyraLix.Services.Shared.Projects;
using Microsoft.AspNetCore.Authorization;
using SyraLix.Shared.Models.Projects;

namespace SyraLix.Client.Pages.Project
{
    public class GetBudgetTsCapacityDiagramBase : ComponentBase
    {
        [Parameter] public long ProjectId { get; set; }

        [Inject] private IProjectService projectService { get; set; } = null!;
        [Inject] private IUINotificationService notificationService { get; set; } = null!;

        protected List<GetBudgetTsCapacityDiagramDataResponseLine>? Data { get; set; }
        protected bool Loading { get; set; }

        /// <summary>
        /// Runs when the component is initialised and each time the parent sets parameters, even
        /// unchanged ones, so every parameter set sends a new request for the current ProjectId.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            await LoadData();
        }

        private async Task LoadData()
        {
            Loading = true;
            var model = new GetBudgetTsCapacityDiagramDataRequest { ProjectId = ProjectId };
            var response = await projectService.GetBudgetTsCapacityDiagramData(model);
            if(response.IsSuccessStatus)
            {
                Data = response.EntityResult.Data;
            }
            else
            {
                notificationService.SendError(response.ResultInfo.Title, response.ResultInfo.Message, 15 * 1000);
            }
            Loading = false;
        } 
  
    }
}
