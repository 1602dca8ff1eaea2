/*
 * Create, update and delete for organizations, each needing the cash-flow viewing policy in
 * addition to sign-in.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using SyraLix.Shared.Constants;
using SyraLix.Shared.Models.Organizations;

namespace SyraLix.Server.Controllers;

public sealed class OrganizationsController : ApiControllerBase
{
    [HttpPost("Create")]
    [Authorize(Policy = SystemPermissionConstants.CanViewCashFlow)]
    public Task<OrganizationModel> Create(OrganizationCreateCommand command) => Send(command);

    [HttpPost("Update")]
    [Authorize(Policy = SystemPermissionConstants.CanViewCashFlow)]
    public Task<OrganizationModel> Update(OrganizationUpdateCommand command) => Send(command);

    /// <summary>
    /// Builds the delete command from the route id and returns the long the handler gives back.
    /// </summary>
    [HttpDelete("Delete/{id:long}")]
    [Authorize(Policy = SystemPermissionConstants.CanViewCashFlow)]
    public Task<long> Delete(long id) => Send(new OrganizationDeleteCommand { Id = id });
}
