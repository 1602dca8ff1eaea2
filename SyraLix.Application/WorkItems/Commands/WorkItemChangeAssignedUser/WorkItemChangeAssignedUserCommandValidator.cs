/*
 * Rejects change-assigned-user commands whose work item id is zero or less, or whose new assignee
 * id is empty. The previous assignee id has no rule here.
 */
using FluentValidation;
using SyraLix.Shared.Models.WorkItems;

namespace SyraLix.Application.WorkItems.Commands.WorkItemChangeAssignedUser;

public sealed class WorkItemChangeAssignedUserCommandValidator : AbstractValidator<WorkItemChangeAssignedUserCommand>
{
    private const string AssignedUserIdRequiredValidatorText = "Необходимо указать на кого назначен элемент.";

    public WorkItemChangeAssignedUserCommandValidator()
    {
        RuleFor(v => v.WorkItemId)
            .GreaterThan(0)
            .WithMessage(_ => "Необходимо указать идентификатор объекта.");
        
        RuleFor(v => v.AssignedUserId)
            .NotEmpty()
            .WithMessage(_ => AssignedUserIdRequiredValidatorText);
    }
}
