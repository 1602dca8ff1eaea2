/*
 * Locks a user account. A null command is rejected at once. Otherwise only the command's Id goes
 * to the user manager's lock operation, and that operation's boolean result is returned unchanged.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.Users;
using MediatR;

namespace SyraLix.Application.Users.Commands.UserLock;

public sealed class UserLockCommandHandler : IRequestHandler<UserLockCommand, bool>
{
    private readonly IUserManagerService _userManager;

    public UserLockCommandHandler(IUserManagerService userManager)
    {
        _userManager = userManager;
    }

    public Task<bool> Handle(UserLockCommand request, CancellationToken cancellationToken)
    {
        // Thrown synchronously from Handle, before the lock task is started.
        if (request is null)
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));

        return HandleInternal(request, cancellationToken);
    }

    private Task<bool> HandleInternal(UserLockCommand request, CancellationToken cancellationToken)
    {
        return _userManager.LockAsync(request.Id, cancellationToken);
    }
}
