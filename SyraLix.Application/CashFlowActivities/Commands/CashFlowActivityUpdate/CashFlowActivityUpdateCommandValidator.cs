/*
 * Checks an update command without touching the database. The id must be positive, and the name
 * must be non-empty and no longer than DataSchema.NameMaximumLength.
 */
namespace SyraLix.Application.CashFlowActivities.Commands.CashFlowActivityUpdate;

using SyraLix.Shared.Models.CashFlowActivities;

using SyraLix.Application.Common.Extensions;
using FluentValidation;

/// <summary>
/// Валидатор для обновления activity
/// </summary>
public sealed class CashFlowActivityUpdateCommandValidator : AbstractValidator<CashFlowActivityUpdateCommand>
{
    public CashFlowActivityUpdateCommandValidator()
    {
        RuleFor(v => v.Id)
            .GreaterThan(0)
            .WithMessage(_ => "Необходимо указать идентификатор объекта.");
        // Unlike the delete validator, nothing here rejects adjustment activities, so they can be
        // renamed.
        RuleFor(v => v.Name)
            .NotEmpty()
            .WithMessage(_ => "Название обязательно для заполнения.")
            .MaximumLength(DataSchema.NameMaximumLength)
            .WithMessage(_ => $"Название не должно превышать {DataSchema.NameMaximumLength} символов");
    }
}
