/*
 * Checks a light create command. The name must be non-empty and no longer than
 * WorkItemModel.NameMaxLength, the project id must be positive, and the item type must be zero or
 * more.
 */
using FluentValidation;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Shared.Models.WorkItems;

namespace SyraLix.Application.WorkItems.Commands.WorkItemLightCreate;

public sealed class WorkItemLightCreateCommandValidator : AbstractValidator<WorkItemLightCreateCommand>
{
    private const string ProjectIdRequiredValidatorText = "Необходимо указать проект.";

    private const string ItemTypeRequiredValidatorText = "Необходимо указать тип рабочего элемента.";

    public WorkItemLightCreateCommandValidator()
    {
        // Each WithMessage applies to the rule just before it, so empty and too-long names get
        // separate messages; the length message embeds the limit.
        RuleFor(v => v.Name)
            .NotEmpty()
            .WithMessage(_ => "Название обязательно для заполнения.")
            .MaximumLength(WorkItemModel.NameMaxLength)
            .WithMessage(_ => $"Название не должно превышать {WorkItemModel.NameMaxLength} символов");

        RuleFor(v => v.ProjectId)
            .GreaterThan(0)
            .WithMessage(_ => ProjectIdRequiredValidatorText);

        RuleFor(v => v.ItemType)
            .GreaterThanOrEqualTo(0)
            .WithMessage(_ => ItemTypeRequiredValidatorText);
    }
}
