/*
 * Checks a time-sheet reject command before it is handled.
 */
using SyraLix.Shared.Models.TimeSheets;
using FluentValidation;

namespace SyraLix.Application.TimeSheets.Commands.TimeSheetReject;

public sealed class TimeSheetRejectCommandValidator : AbstractValidator<TimeSheetRejectCommand>
{
    private const string IdsRequiredValidatorText = "Необходимо указать хотя бы один элемент.";

    public TimeSheetRejectCommandValidator()
    {
        // An empty Ids list fails with the message above. A non-empty list passes, whatever its
        // ids are.
        RuleFor(v => v.Ids).Must(d => d.Any()).WithMessage(_ => IdsRequiredValidatorText);
    }
}
