/*
 * Create, update and delete for main screen links, open only to users in the admin role named by
 * UserConstants.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using SyraLix.Shared;
using SyraLix.Shared.Models.MainScreenLink;

namespace SyraLix.Server.Controllers;

/// <summary>
/// A role check rather than a policy, applied to every action of the class.
/// </summary>
[Authorize(Roles = UserConstants.RoleNameAdmin)]
public sealed class MainScreenLinksController : ApiControllerBase
{
    [HttpPost("Create")]
    public Task<MainScreenLinkModel> Create(MainScreenLinkCreateCommand command) => Send(command);

    [HttpPost("Update")]
    public Task<MainScreenLinkModel> Update(MainScreenLinkUpdateCommand command) => Send(command);

    [HttpDelete("Delete/{id:long}")]
    public Task<long> Delete(long id) => Send(new MainScreenLinkDeleteCommand { Id = id });
}
