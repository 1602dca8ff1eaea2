/*
 * Reads the current request's user: UserId is the NameIdentifier claim, and outside a request
 * UserId is null and IsInRole returns false.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using SyraLix.Application.Common.Interfaces;

namespace SyraLix.Infrastructure.Identity;

/// <summary>
/// Пользователь текущего HTTP-запроса (cookie Identity).
/// </summary>
public sealed class CurrentUserService(IHttpContextAccessor httpContextAccessor) : ICurrentUserService
{
    public string? UserId => httpContextAccessor.HttpContext?.User.FindFirstValue(ClaimTypes.NameIdentifier);

    public bool IsInRole(string roleName) => httpContextAccessor.HttpContext?.User.IsInRole(roleName) ?? false;
}
