/*
 * Unlocks a user account. A null command is rejected at once. Otherwise only the command's Id goes
 * to the user manager's unlock operation, and its boolean result is passed back unchanged.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.Users;
using MediatR;

namespace SyraLix.Application.Users.Commands.UserUnlock;

public sealed class UserUnlockCommandHandler : IRequestHandler<UserUnlockCommand, bool>
{
    private readonly IUserManagerService _userManager;

    public UserUnlockCommandHandler(IUserManagerService userManager)
    {
        _userManager = userManager;
    }

    public Task<bool> Handle(UserUnlockCommand request, CancellationToken cancellationToken)
    {
        // Thrown synchronously from Handle, before the unlock task is started.
        if (request is null)
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));

        return HandleInternal(request, cancellationToken);
    }

    private Task<bool> HandleInternal(UserUnlockCommand request, CancellationToken cancellationToken)
    {
        return _userManager.UnlockAsync(request.Id, cancellationToken);
    }
}
