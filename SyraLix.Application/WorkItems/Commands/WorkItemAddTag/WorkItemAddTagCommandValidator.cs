/*
 * Rejects an add-tag command whose WorkItemId is zero or negative, or whose Tag is empty. Each
 * rule reports its own message.
 */
using FluentValidation;
using SyraLix.Shared.Models.WorkItems;

namespace SyraLix.Application.WorkItems.Commands.WorkItemAddTag;

public sealed class WorkItemAddTagCommandValidator : AbstractValidator<WorkItemAddTagCommand>
{
    public WorkItemAddTagCommandValidator()
    {
        RuleFor(static v => v.WorkItemId)
            .GreaterThan(0)
            .WithMessage(static (c) => $"Необходимо указать идентификатор объекта.");

        RuleFor(static v => v.Tag)
            .NotEmpty()
            .WithMessage(static c => "Название обязательно для заполнения.");
    }
}
