/*
 * Requires a positive work item id and old and new status values of zero or more. Because zero
 * passes, these status rules reject only negative numbers. The two status messages are kept as
 * constants.
 */
using FluentValidation;
using SyraLix.Shared.Models.WorkItems;

namespace SyraLix.Application.WorkItems.Commands.WorkItemChangeStatus;

public sealed class WorkItemChangeStatusCommandValidator : AbstractValidator<WorkItemChangeStatusCommand>
{
    private const string OldStatusRequiredValidatorText = "Необходимо указать старый статус.";

    private const string NewStatusRequiredValidatorText = "Необходимо указать новый статус.";

    public WorkItemChangeStatusCommandValidator()
    {
        RuleFor(v => v.WorkItemId)
            .GreaterThan(0)
            .WithMessage(_ => "Необходимо указать идентификатор объекта.");

        RuleFor(v => v.OldStatus)
            .GreaterThanOrEqualTo(0)
            .WithMessage(_ => OldStatusRequiredValidatorText);

        RuleFor(v => v.NewStatus)
            .GreaterThanOrEqualTo(0)
            .WithMessage(_ => NewStatusRequiredValidatorText);
    }
}
