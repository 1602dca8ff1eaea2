/*
 * Manages user accounts. Lock and unlock take a user id and report their outcome as a bool, while
 * create and update take a model and return the resulting user.
 */
using SyraLix.Shared.Models.Users;

namespace SyraLix.Application.Common.Interfaces;

public interface IUserManagerService
{
    Task<bool> LockAsync(string id, CancellationToken cancellationToken);

    Task<bool> UnlockAsync(string id, CancellationToken cancellationToken);

    Task<UserModel> CreateAsync(UserCreateModel model, CancellationToken cancellationToken);

    Task<UserModel> UpdateAsync(UserEditModel model, CancellationToken cancellationToken);
}
