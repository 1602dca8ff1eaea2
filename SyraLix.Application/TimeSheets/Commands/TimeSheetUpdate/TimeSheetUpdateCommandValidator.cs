/*
 * Declares the FluentValidation rules for the time sheet update command. The id and the project,
 * sub-project and activity ids must be above zero, the description must not be empty and hours
 * must be positive. Each rule has its own Russian message, and because the rules are independent,
 * one invalid command can produce several messages at once.
 */
using FluentValidation;
using SyraLix.Shared.Models.TimeSheets;

namespace SyraLix.Application.TimeSheets.Commands.TimeSheetUpdate;

public sealed class TimeSheetUpdateCommandValidator : AbstractValidator<TimeSheetUpdateCommand>
{
    private const string ProjectIdRequiredValidatorText = "Необходимо указать проект.";
    private const string SubProjectIdRequiredValidatorText = "Необходимо указать этап.";
    private const string ActivityIdRequiredValidatorText = "Необходимо указать активность.";
    private const string DescriptionRequiredValidatorText = "Необходимо указать описание.";
    private const string HoursRequiredValidatorText = "Необходимо указать часы.";

    public TimeSheetUpdateCommandValidator()
    {
        // The id has its message written inline rather than in one of the constants above.
        RuleFor(v => v.Id)
            .GreaterThan(0)
                .WithMessage(_ => "Необходимо указать идентификатор объекта.");

        RuleFor(v => v.ProjectId)
            .GreaterThan(0)
                .WithMessage(_ => ProjectIdRequiredValidatorText);

        RuleFor(v => v.SubProjectId)
            .GreaterThan(0)
                .WithMessage(_ => SubProjectIdRequiredValidatorText);

        RuleFor(v => v.ActivityId)
            .GreaterThan(0)
                .WithMessage(_ => ActivityIdRequiredValidatorText);

        RuleFor(v => v.Description)
            .NotEmpty()
                .WithMessage(_ => DescriptionRequiredValidatorText);

        // Any positive fraction passes: 0.25 passes, while 0 and any negative value fail with the
        // hours message.
        RuleFor(v => v.Hours)
            .GreaterThan(0.0M)
                .WithMessage(_ => HoursRequiredValidatorText);
    }
}
