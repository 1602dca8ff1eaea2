/*
 * Updates a user by handing the edit model and cancellation token straight to the user manager
 * service and returning the updated user model it yields.
 */
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.Users;
using MediatR;

namespace SyraLix.Application.Users.Commands.UserUpdate;

public sealed class UserUpdateCommandHandler : IRequestHandler<UserEditModel, UserModel>
{
    private readonly IUserManagerService _userManager;

    public UserUpdateCommandHandler(IUserManagerService userManager)
    {
        _userManager = userManager;
    }

    public Task<UserModel> Handle(UserEditModel request, CancellationToken cancellationToken)
    {
        // The null check runs before any task exists, so the error reaches the caller the moment
        // Handle is called.
        if (request is null)
            throw new ArgumentException("Объект не может быть null", nameof(request));

        return HandleInternal(request, cancellationToken);
    }

    private Task<UserModel> HandleInternal(UserEditModel request, CancellationToken cancellationToken)
    {
        return _userManager.UpdateAsync(request, cancellationToken);
    }
}
