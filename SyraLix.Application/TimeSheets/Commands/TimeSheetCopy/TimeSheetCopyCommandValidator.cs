/*
 * Requires a positive id on a time-sheet copy command.
 */
using FluentValidation;
using SyraLix.Shared.Models.TimeSheets;

namespace SyraLix.Application.TimeSheets.Commands.TimeSheetCopy;

public sealed class TimeSheetCopyCommandValidator : AbstractValidator<TimeSheetCopyCommand>
{
    public TimeSheetCopyCommandValidator()
    {
        // An id of 0 fails, and so does any negative id.
        RuleFor(v => v.Id).GreaterThan(0)
            .WithMessage("Необходимо указать идентификатор объекта.");
    }
}
