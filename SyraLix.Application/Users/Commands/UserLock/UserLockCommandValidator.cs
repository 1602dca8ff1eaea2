/*
 * Checks a lock command's Id: it must not be empty and must pass the shared Guid check. Each rule
 * reports its own message.
 */
using FluentValidation;
using SyraLix.Application.Common;
using SyraLix.Shared.Models.Users;

namespace SyraLix.Application.Users.Commands.UserLock;

public sealed class UserLockCommandValidator : AbstractValidator<UserLockCommand>
{
    const string IdMustBeGuidValidatorText = "Идентификатор должен быть Guid.";

    public UserLockCommandValidator()
    {
        RuleFor(static v => v.Id)
            .NotEmpty()
            .WithMessage(static (c) => $"Необходимо указать идентификатор объекта.")
            .Must(ValidationHelper.BeGuid)
            .WithMessage(static (c) => IdMustBeGuidValidatorText);
    }
}
