/*
 * Rejects a delete command whose Id is zero or negative, so an Id of 0 or -3 yields the message
 * asking for the object identifier.
 */
using FluentValidation;

namespace SyraLix.Application.SubProjectCapacities.Commands.SubProjectCapacityDelete;

/// <summary>
/// Валидация команды на удаление.
/// </summary>
public sealed class SubProjectCapacityDeleteCommandValidator : AbstractValidator<Shared.Models.SubProjectCapacities.SubProjectCapacityDeleteCommand>
{
    /// <summary>
    /// Инициализация <see cref="SubProjectCapacityDeleteCommandValidator"/>.
    /// </summary>
    public SubProjectCapacityDeleteCommandValidator()
    {
        RuleFor(v => v.Id).GreaterThan(0).WithMessage(c => "Необходимо указать идентификатор объекта.");
    }
}
