/*
 * Checks a new time-sheet entry: the project, stage and activity ids must be positive, a
 * description must be present, and hours must be above zero.
 */
using FluentValidation;
using SyraLix.Shared.Models.TimeSheets;

namespace SyraLix.Application.TimeSheets.Commands.TimeSheetCreate;

public sealed class TimeSheetCreateCommandValidator : AbstractValidator<TimeSheetCreateCommand>
{
    private const string ProjectIdRequiredValidatorText = "Необходимо указать проект.";
    private const string SubProjectIdRequiredValidatorText = "Необходимо указать этап.";
    private const string ActivityIdRequiredValidatorText = "Необходимо указать активность.";
    private const string DescriptionRequiredValidatorText = "Необходимо указать описание.";
    private const string HoursRequiredValidatorText = "Необходимо указать часы.";

    public TimeSheetCreateCommandValidator()
    {
        // Each id rule treats 0 as unset, so a command built with default ids fails all three
        // rules together.
        RuleFor(v => v.ProjectId).GreaterThan(0).WithMessage(ProjectIdRequiredValidatorText);
        RuleFor(v => v.SubProjectId).GreaterThan(0).WithMessage(SubProjectIdRequiredValidatorText);
        RuleFor(v => v.ActivityId).GreaterThan(0).WithMessage(ActivityIdRequiredValidatorText);
        // NotEmpty rejects null, empty and whitespace-only descriptions.
        RuleFor(v => v.Description).NotEmpty().WithMessage(DescriptionRequiredValidatorText);
        // Hours must be strictly positive, so 0 fails and 0.25 passes. No upper bound is checked
        // here.
        RuleFor(v => v.Hours).GreaterThan(decimal.Zero).WithMessage(HoursRequiredValidatorText);
    }
}
