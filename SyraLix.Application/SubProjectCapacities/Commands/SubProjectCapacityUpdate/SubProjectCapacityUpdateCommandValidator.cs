/*
 * Checks an update command before it is handled. The Id, hours per day, price per hour, activity
 * and sub-project identifiers must each be greater than zero, and a user must be given.
 */
using FluentValidation;

namespace SyraLix.Application.SubProjectCapacities.Commands.SubProjectCapacityUpdate;

/// <summary>
/// Валидация команды на изменение.
/// </summary>
public sealed class SubProjectCapacityUpdateCommandValidator : AbstractValidator<Shared.Models.SubProjectCapacities.SubProjectCapacityUpdateCommand>
{
    /// <summary>
    /// Инициализация <see cref="SubProjectCapacityUpdateCommandValidator"/>.
    /// </summary>
    public SubProjectCapacityUpdateCommandValidator()
    {
        RuleFor(v => v.Id).GreaterThan(0).WithMessage(c => "Необходимо указать идентификатор объекта.");

        RuleFor(v => v.HoursPerDay).GreaterThan(0).WithMessage(c => "Необходимо указать часы.");
        RuleFor(v => v.PricePerHour).GreaterThan(0).WithMessage(c => "Необходимо указать цену.");

        RuleFor(v => v.ActivityId).GreaterThan(0).WithMessage(c => "Необходимо указать активность.");

        // NotEmpty fails on null, on an empty or whitespace string and on a type's default value,
        // so an unset UserId is rejected whatever its type.
        RuleFor(v => v.UserId).NotEmpty().WithMessage(c => "Необходимо указать сотрудника.");
        RuleFor(v => v.SubProjectId).GreaterThan(0).WithMessage(c => "Необходимо указать этап.");
    }
}
