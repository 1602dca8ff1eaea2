/*
 * Accepts a copy command only when the id of the item to copy is greater than zero.
 */
using FluentValidation;
using SyraLix.Shared.Models.WorkItems;

namespace SyraLix.Application.WorkItems.Commands.WorkItemCopy;

public sealed class WorkItemCopyCommandValidator : AbstractValidator<WorkItemCopyCommand>
{
    public WorkItemCopyCommandValidator()
    {
        RuleFor(v => v.WorkItemId)
            .GreaterThan(0)
            .WithMessage(_ => "Необходимо указать идентификатор объекта.");
    }
}
