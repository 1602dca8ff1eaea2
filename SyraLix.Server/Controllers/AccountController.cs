/*
 * Signs users in and out with Identity cookies and returns the current user's id, e-mail and
 * roles; Login and UserInfo both build that reply through InfoAsync.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared;

namespace SyraLix.Server.Controllers;

/// <summary>
/// Вход и выход по e-mail и паролю (cookie Identity) и сведения о текущем пользователе.
/// </summary>
[ApiController]
[Route("api/[controller]/[action]")]
public sealed class AccountController(SignInManager<ApplicationUser> signInManager, UserManager<ApplicationUser> userManager) : ControllerBase
{
    public sealed record LoginRequest(string Email, string Password);

    [HttpPost]
    [AllowAnonymous]
    public async Task<IActionResult> Login(LoginRequest request)
    {
        // A null e-mail becomes an empty string for the lookup; an unknown address leaves user
        // null.
        var user = await userManager.FindByEmailAsync(request.Email ?? "");
        // Lockout is checked before the password, so a locked account gets its own message
        // whatever password is sent.
        if (user is not null && await userManager.IsLockedOutAsync(user))
        {
            return Problem("Пользователь заблокирован.", statusCode: StatusCodes.Status400BadRequest);
        }

        // An unknown user counts as a failed sign-in, giving the same reply as a wrong password;
        // the cookie is persistent and failures do not count toward lockout.
        var result = user is null
            ? Microsoft.AspNetCore.Identity.SignInResult.Failed
            : await signInManager.PasswordSignInAsync(user, request.Password ?? "", isPersistent: true, lockoutOnFailure: false);
        if (!result.Succeeded)
        {
            return Problem("Неверный e-mail или пароль.", statusCode: StatusCodes.Status400BadRequest);
        }

        // Success implies the user was found, hence the null-forgiving operator.
        return Ok(await InfoAsync(user!));
    }

    [HttpPost]
    public async Task<IActionResult> Logout()
    {
        await signInManager.SignOutAsync();
        return Ok();
    }

    [HttpGet]
    [Authorize]
    public async Task<ActionResult<UserInfo>> UserInfo()
    {
        // The identifier claim is assumed present on an authorized request; a user deleted since
        // the cookie was issued yields Unauthorized.
        var user = await userManager.FindByIdAsync(User.FindFirstValue(ClaimTypes.NameIdentifier)!);
        return user is null ? Unauthorized() : await InfoAsync(user);
    }

    private async Task<UserInfo> InfoAsync(ApplicationUser user) => new()
    {
        UserId = user.Id,
        Email = user.Email!,
        Roles = [.. await userManager.GetRolesAsync(user)]
    };
}
