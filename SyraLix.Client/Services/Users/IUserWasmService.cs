/*
 * Extends the shared user service with the current user's id and name and a role-membership check.
 */
using SyraLix.Services.Shared.Users;

namespace SyraLix.Client.Services.Users
{
    public interface IUserWasmService : IUserService
    {
        Task<string> CurrentUserIdAsync();
        Task<bool> IsInRoleAsync(string roleName);
        Task<string> CurrentUserNameAsync();
    }
}
