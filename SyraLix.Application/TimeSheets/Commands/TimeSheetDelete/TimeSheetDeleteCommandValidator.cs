/*
 * Checks a time-sheet delete command before it is handled, rejecting an Id of zero or below with
 * the message given.
 */
using FluentValidation;
using SyraLix.Shared.Models.TimeSheets;

namespace SyraLix.Application.TimeSheets.Commands.TimeSheetDelete;

public sealed class TimeSheetDeleteCommandValidator : AbstractValidator<TimeSheetDeleteCommand>
{
    public TimeSheetDeleteCommandValidator()
    {
        RuleFor(v => v.Id).GreaterThan(0).WithMessage(_ => "Необходимо указать идентификатор объекта.");
    }
}
