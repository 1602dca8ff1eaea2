/*
 * Gives the caller's user id, which may be null, and a role check.
 */
namespace SyraLix.Application.Common.Interfaces;

public interface ICurrentUserService
{
    string? UserId { get; }

    bool IsInRole(string roleName);
}
