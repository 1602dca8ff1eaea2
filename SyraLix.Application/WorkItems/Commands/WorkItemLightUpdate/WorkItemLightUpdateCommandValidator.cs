/*
 * Rejects a light update command if its id is not positive, its name is empty or longer than
 * WorkItemModel.NameMaxLength, or its item type is below Bug.
 */
using FluentValidation;
using SyraLix.Shared.Models.WorkItems;
using Enums = SyraLix.Domain.Core.Enums;

namespace SyraLix.Application.WorkItems.Commands.WorkItemLightUpdate;

public sealed class WorkItemLightUpdateCommandValidator : AbstractValidator<WorkItemLightUpdateCommand>
{
    private const string ItemTypeRequiredValidatorText = "Необходимо указать тип рабочего элемента.";

    public WorkItemLightUpdateCommandValidator()
    {
        RuleFor(v => v.Id).GreaterThan(0).WithMessage(_ => $"Необходимо указать идентификатор объекта.");
        // Each WithMessage applies to the rule just before it, so an empty name and an overlong
        // name report different texts.
        RuleFor(v => v.Name).NotEmpty().WithMessage(command => $"Название обязательно для заполнения.").MaximumLength(WorkItemModel.NameMaxLength)
            .WithMessage(_ => $"Название не должно превышать {WorkItemModel.NameMaxLength} символов");
        RuleFor(v => v.ItemType).GreaterThanOrEqualTo((int)Enums.WorkItemType.Bug).WithMessage(_ => ItemTypeRequiredValidatorText);
    }
}
