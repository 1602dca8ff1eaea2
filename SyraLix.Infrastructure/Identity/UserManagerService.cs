/*
 * Creates, edits, locks and unlocks Identity users. Every IdentityResult passes through Check,
 * which turns a failure into a ValidationException, so a method stops at the first failing step.
 * Roles arrive as ids, and RoleNamesAsync turns them into names before UserManager uses them.
 * Create and update each end by reading the user back as a UserModel.
 */
using FluentValidation;
using FluentValidation.Results;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.Users;

namespace SyraLix.Infrastructure.Identity;

/// <summary>
/// Пользователи и их роли через UserManager/RoleManager; роли приходят идентификаторами.
/// </summary>
public sealed class UserManagerService(UserManager<ApplicationUser> userManager, RoleManager<ApplicationRole> roleManager) : IUserManagerService
{
    public async Task<UserModel> CreateAsync(UserCreateModel model, CancellationToken cancellationToken)
    {
        // The login name doubles as the e-mail, and the id is a fresh GUID string.
        var user = new ApplicationUser
        {
            Id = Guid.NewGuid().ToString(),
            UserName = model.UserName,
            Email = model.UserName,
            LastName = model.LastName,
            FirstName = model.FirstName,
            MidName = model.MidName,
            DateOfBirth = model.DateOfBirth,
            Position = model.Position
        };
        // A null or empty password creates the user with no password.
        Check(string.IsNullOrEmpty(model.Password)
            ? await userManager.CreateAsync(user)
            : await userManager.CreateAsync(user, model.Password));
        Check(await userManager.AddToRolesAsync(user, await RoleNamesAsync(model.Roles, cancellationToken)));
        return await ModelAsync(user.Id, cancellationToken);
    }

    public async Task<UserModel> UpdateAsync(UserEditModel model, CancellationToken cancellationToken)
    {
        var user = await FindAsync(model.Id);
        // An empty UserName leaves both the login name and the e-mail untouched, while the
        // remaining fields are always overwritten, nulls included.
        if (!string.IsNullOrEmpty(model.UserName))
        {
            user.UserName = model.UserName;
            user.Email = model.UserName;
        }

        user.LastName = model.LastName;
        user.FirstName = model.FirstName;
        user.MidName = model.MidName;
        user.DateOfBirth = model.DateOfBirth;
        user.Position = model.Position;
        Check(await userManager.UpdateAsync(user));
        // Removes every current role and then adds the requested ones, so the role set is
        // replaced; null or empty Roles leaves the user with none.
        Check(await userManager.RemoveFromRolesAsync(user, await userManager.GetRolesAsync(user)));
        Check(await userManager.AddToRolesAsync(user, await RoleNamesAsync(model.Roles, cancellationToken)));
        return await ModelAsync(user.Id, cancellationToken);
    }

    public async Task<bool> LockAsync(string id, CancellationToken cancellationToken)
    {
        var user = await FindAsync(id);
        Check(await userManager.SetLockoutEnabledAsync(user, true));
        // A lockout end of DateTimeOffset.MaxValue keeps the user locked indefinitely.
        Check(await userManager.SetLockoutEndDateAsync(user, DateTimeOffset.MaxValue));
        return true;
    }

    public async Task<bool> UnlockAsync(string id, CancellationToken cancellationToken)
    {
        var user = await FindAsync(id);
        // Clearing the end date unlocks the user; lockout stays enabled, so later failed sign-ins
        // can lock the account again.
        Check(await userManager.SetLockoutEndDateAsync(user, null));
        return true;
    }

    private async Task<ApplicationUser> FindAsync(string id)
        => await userManager.FindByIdAsync(id) ?? throw new NotFoundException(nameof(ApplicationUser), id);

    private async Task<List<string>> RoleNamesAsync(List<string>? roleIds, CancellationToken cancellationToken)
    {
        if (roleIds is null || roleIds.Count == 0)
        {
            return [];
        }

        // Ids with no matching role are dropped without error, and Contains becomes an SQL IN
        // filter.
        return await roleManager.Roles.Where(r => roleIds.Contains(r.Id)).Select(r => r.Name!).ToListAsync(cancellationToken);
    }

    private Task<UserModel> ModelAsync(string id, CancellationToken cancellationToken)
        => userManager.Users.Where(u => u.Id == id).Select(UserMappers.MapToModelExpr).SingleAsync(cancellationToken);

    private static void Check(IdentityResult result)
    {
        if (!result.Succeeded)
        {
            // Each Identity error code becomes the property name of a validation failure, with its
            // description as the message.
            throw new ValidationException(result.Errors.Select(e => new ValidationFailure(e.Code, e.Description)));
        }
    }
}
