/*
 * Checks an unlock command by requiring an Id that is not empty and also passes the shared Guid
 * check, with a message for each failure.
 */
using FluentValidation;
using SyraLix.Application.Common;
using SyraLix.Shared.Models.Users;

namespace SyraLix.Application.Users.Commands.UserUnlock;

public sealed class UserUnlockCommandValidator : AbstractValidator<UserUnlockCommand>
{
    public UserUnlockCommandValidator()
    {
        RuleFor(v => v.Id)
            .NotEmpty().WithMessage("Id can't be empty.")
            .Must(ValidationHelper.BeGuid).WithMessage("The specified Id must be guid.");
    }
}
