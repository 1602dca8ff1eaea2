/*
 * Project endpoints: editing, logo, external task tracker settings, a resource plan and two
 * diagram data reads; policies differ per action.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using SyraLix.Shared.Constants;
using SyraLix.Shared.Models.Projects;

namespace SyraLix.Server.Controllers;

public sealed class ProjectsController : ApiControllerBase
{
    /// <summary>
    /// Create, Update, Delete, SetLogo and the tracker settings all need the project-management
    /// policy.
    /// </summary>
    [HttpPost("Create")]
    [Authorize(Policy = SystemPermissionConstants.CanManageProjects)]
    public Task<ProjectModel> Create(ProjectCreateCommand command) => Send(command);

    [HttpPost("Update")]
    [Authorize(Policy = SystemPermissionConstants.CanManageProjects)]
    public Task<ProjectModel> Update(ProjectUpdateCommand command) => Send(command);

    [HttpDelete("Delete/{id:long}")]
    [Authorize(Policy = SystemPermissionConstants.CanManageProjects)]
    public Task<long> Delete(long id) => Send(new ProjectDeleteCommand { Id = id });

    /// <summary>
    /// SetLogo and the tracker settings use PUT while the other edits use POST.
    /// </summary>
    [HttpPut("SetLogo")]
    [Authorize(Policy = SystemPermissionConstants.CanManageProjects)]
    public Task<ProjectModel> SetLogo(ProjectSetLogoCommand command) => Send(command);

    [HttpPut("ProjectSetExternalTaskTrackerParameters")]
    [Authorize(Policy = SystemPermissionConstants.CanManageProjects)]
    public Task<ProjectModel> ProjectSetExternalTaskTrackerParameters(ProjectSetExternalTaskTrackerParametersCommand command) => Send(command);

    /// <summary>
    /// Reading the resource plan needs only the project-viewing policy.
    /// </summary>
    [HttpPost("GetResourcePlan")]
    [Authorize(Policy = SystemPermissionConstants.CanViewProjects)]
    public Task<GetResourcePlanDataResponse> GetResourcePlan(GetResourcePlanDataRequest request) => Send(request);

    /// <summary>
    /// This and the budget diagram below carry no policy of their own, so any signed-in user may
    /// call them.
    /// </summary>
    [HttpPost("GetTsCapacityDiagramData")]
    public Task<GetTsCapacityDiagramDataResponse> GetTsCapacityDiagramData(GetTsCapacityDiagramDataRequest request) => Send(request);

    [HttpPost("GetBudgetTsCapacityDiagramData")]
    public Task<GetBudgetTsCapacityDiagramDataResponse> GetBudgetTsCapacityDiagramData(GetBudgetTsCapacityDiagramDataRequest request) => Send(request);
}
