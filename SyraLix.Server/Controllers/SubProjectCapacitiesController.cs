/*
 * Create, update and delete for subproject capacity entries, each forwarded to MediatR and each
 * needing the subproject-management policy on top of sign-in.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using SyraLix.Shared.Constants;
using SyraLix.Shared.Models.SubProjectCapacities;

namespace SyraLix.Server.Controllers;

public sealed class SubProjectCapacitiesController : ApiControllerBase
{
    [HttpPost("Create")]
    [Authorize(Policy = SystemPermissionConstants.CanManageSubProjects)]
    public Task<SubProjectCapacityModel> Create(SubProjectCapacityCreateCommand command) => Send(command);

    [HttpPost("Update")]
    [Authorize(Policy = SystemPermissionConstants.CanManageSubProjects)]
    public Task<SubProjectCapacityModel> Update(SubProjectCapacityUpdateCommand command) => Send(command);

    /// <summary>
    /// The id comes from the route, limited to long values, and the handler's returned id is sent
    /// back.
    /// </summary>
    [HttpDelete("Delete/{id:long}")]
    [Authorize(Policy = SystemPermissionConstants.CanManageSubProjects)]
    public Task<long> Delete(long id) => Send(new SubProjectCapacityDeleteCommand { Id = id });
}
