/*
 * Rejects an add-comment command whose WorkItemId is zero or negative, or whose Comment is empty.
 * Each rule reports its own message.
 */
using FluentValidation;
using SyraLix.Shared.Models.WorkItems;

namespace SyraLix.Application.WorkItems.Commands.WorkItemAddComment;

public sealed class WorkItemAddCommentCommandValidator : AbstractValidator<WorkItemAddCommentCommand>
{
    public WorkItemAddCommentCommandValidator()
    {
        RuleFor(static v => v.WorkItemId)
            .GreaterThan(0)
            .WithMessage(static (c) => $"Необходимо указать идентификатор объекта.");

        RuleFor(static v => v.Comment)
            .NotEmpty()
            .WithMessage(static c => "Название обязательно для заполнения.");
    }
}
