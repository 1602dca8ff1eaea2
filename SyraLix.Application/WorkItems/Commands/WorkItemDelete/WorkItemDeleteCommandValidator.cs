/*
 * Rejects delete commands whose id is zero or negative, with a message asking for the object
 * identifier.
 */
using FluentValidation;
using SyraLix.Shared.Models.WorkItems;

namespace SyraLix.Application.WorkItems.Commands.WorkItemDelete;

public sealed class WorkItemDeleteCommandValidator : AbstractValidator<WorkItemDeleteCommand>
{
    public WorkItemDeleteCommandValidator()
    {
        RuleFor(v => v.Id)
            .GreaterThan(0)
            .WithMessage(_ => "Необходимо указать идентификатор объекта.");
    }
}
