/*
 * Creates, edits, locks and unlocks users; one class-level policy on managing users guards every
 * action.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using SyraLix.Shared.Constants;
using SyraLix.Shared.Models.Users;

namespace SyraLix.Server.Controllers;

[Authorize(Policy = SystemPermissionConstants.CanManageUsers)]
public sealed class UsersController : ApiControllerBase
{
    /// <summary>
    /// The create and edit models are themselves the MediatR requests; Lock and Unlock return the
    /// handler's bool.
    /// </summary>
    [HttpPost("Create")]
    public Task<UserModel> Create(UserCreateModel model) => Send(model);

    [HttpPost("Update")]
    public Task<UserModel> Update(UserEditModel model) => Send(model);

    [HttpPut("Lock")]
    public Task<bool> Lock(UserLockCommand command) => Send(command);

    [HttpPut("Unlock")]
    public Task<bool> Unlock(UserUnlockCommand command) => Send(command);
}
