/*
 * Checks a full update command. It requires a positive id, a non-empty name no longer than
 * WorkItemModel.NameMaxLength, a status and item type not below New and Bug, and a non-empty
 * assignee.
 */
using FluentValidation;
using SyraLix.Shared.Models.WorkItems;
using Enums = SyraLix.Domain.Core.Enums;

namespace SyraLix.Application.WorkItems.Commands.WorkItemUpdate;

public sealed class WorkItemUpdateCommandValidator : AbstractValidator<WorkItemUpdateCommand>
{
    private const string StatusRequiredValidatorText = "Необходимо указать статус.";

    private const string ItemTypeRequiredValidatorText = "Необходимо указать тип элемента.";

    private const string AssignedUserIdRequiredValidatorText = "Необходимо указать на кого назначен элемент.";

    public WorkItemUpdateCommandValidator()
    {
        RuleFor(v => v.Id).GreaterThan(0).WithMessage(_ => $"Необходимо указать идентификатор объекта.");
        RuleFor(v => v.Name).NotEmpty().WithMessage(_ => $"Название обязательно для заполнения.").MaximumLength(WorkItemModel.NameMaxLength)
            .WithMessage(_ => $"Название не должно превышать {WorkItemModel.NameMaxLength} символов");
        // These are lower bounds only: values below the New and Bug enum values fail, and no upper
        // limit is checked.
        RuleFor(v => v.Status).GreaterThanOrEqualTo((int)Enums.WorkItemStatus.New).WithMessage(_ => StatusRequiredValidatorText);
        RuleFor(v => v.ItemType).GreaterThanOrEqualTo((int)Enums.WorkItemType.Bug).WithMessage(_ => ItemTypeRequiredValidatorText);
        // NotEmpty fails for null, empty or whitespace-only strings. The full-update
        // post-processor sends its notice to this id.
        RuleFor(v => v.AssignedUserId).NotEmpty().WithMessage(_ => AssignedUserIdRequiredValidatorText);
    }
}
