/*
 * Requires both the work item id and the tag id to be positive, so 0 or a negative value for
 * either fails with the same message.
 */
using FluentValidation;
using SyraLix.Shared.Models.WorkItems;

namespace SyraLix.Application.WorkItems.Commands.WorkItemRemoveTag;

public sealed class WorkItemRemoveTagCommandValidator : AbstractValidator<WorkItemRemoveTagCommand>
{
    public WorkItemRemoveTagCommandValidator()
    {
        RuleFor(v => v.WorkItemId).GreaterThan(0).WithMessage(_ => $"Необходимо указать идентификатор объекта.");

        RuleFor(v => v.TagId).GreaterThan(0).WithMessage(_ => $"Необходимо указать идентификатор объекта.");
    }
}
