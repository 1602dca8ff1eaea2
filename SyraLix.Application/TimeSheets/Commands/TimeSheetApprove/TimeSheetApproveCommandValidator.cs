/*
 * Rejects a time-sheet approve command whose Ids collection holds no elements.
 */
using FluentValidation;
using SyraLix.Shared.Models.TimeSheets;

namespace SyraLix.Application.TimeSheets.Commands.TimeSheetApprove;

public sealed class TimeSheetApproveCommandValidator : AbstractValidator<TimeSheetApproveCommand>
{
    private const string IdsRequiredValidatorText = "Необходимо указать хотя бы один элемент.";

    public TimeSheetApproveCommandValidator()
    {
        // Any() fails on an empty collection, so at least one id must be sent.
        RuleFor(v => v.Ids)
            .Must(d => d.Any())
            .WithMessage(IdsRequiredValidatorText);
    }
}
