/*
 * Create, update and delete for subprojects, all behind the subproject-management policy in
 * addition to the inherited sign-in check.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using SyraLix.Shared.Constants;
using SyraLix.Shared.Models.SubProjects;

namespace SyraLix.Server.Controllers;

public sealed class SubProjectsController : ApiControllerBase
{
    [HttpPost("Create")]
    [Authorize(Policy = SystemPermissionConstants.CanManageSubProjects)]
    public Task<SubProjectModel> Create(SubProjectCreateCommand command) => Send(command);

    [HttpPost("Update")]
    [Authorize(Policy = SystemPermissionConstants.CanManageSubProjects)]
    public Task<SubProjectModel> Update(SubProjectUpdateCommand command) => Send(command);

    /// <summary>
    /// Wraps the route id in a delete command; a non-numeric id matches no route.
    /// </summary>
    [HttpDelete("Delete/{id:long}")]
    [Authorize(Policy = SystemPermissionConstants.CanManageSubProjects)]
    public Task<long> Delete(long id) => Send(new SubProjectDeleteCommand { Id = id });
}
