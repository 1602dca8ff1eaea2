/*
 * Creates a user by passing the model and cancellation token unchanged to the user manager service
 * and returning the user model that service produces.
 */
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.Users;
using MediatR;

namespace SyraLix.Application.Users.Commands.UserCreate;

public sealed class UserCreateCommandHandler : IRequestHandler<UserCreateModel, UserModel>
{
    private readonly IUserManagerService _userManager;

    public UserCreateCommandHandler(IUserManagerService userManager)
    {
        _userManager = userManager;
    }

    public Task<UserModel> Handle(UserCreateModel request, CancellationToken cancellationToken)
    {
        // The null check runs before any task exists, so the error surfaces the moment Handle is
        // called rather than when the task is awaited.
        if (request is null)
            throw new ArgumentException("Объект не может быть null", nameof(request));

        return HandleInternal(request, cancellationToken);
    }

    private Task<UserModel> HandleInternal(UserCreateModel request, CancellationToken cancellationToken)
    {
        return _userManager.CreateAsync(request, cancellationToken);
    }
}
