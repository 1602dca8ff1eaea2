/*
 * Validates a new sub-project capacity entry before it is created. Hours and price must be
 * strictly greater than zero, and activity and sub-project ids must be positive. UserId must only
 * be non-empty.
 */
using FluentValidation;
using SyraLix.Shared.Models.SubProjectCapacities;

namespace SyraLix.Application.SubProjectCapacities.Commands.SubProjectCapacityCreate;

public sealed class SubProjectCapacityCreateCommandValidator : AbstractValidator<SubProjectCapacityCreateCommand>
{
    public SubProjectCapacityCreateCommandValidator()
    {
        // The decimal rules reject zero as well as negatives. For example, HoursPerDay 0 fails
        // with the hours message and 0.5 passes.
        RuleFor(v => v.HoursPerDay)
            .GreaterThan(decimal.Zero)
            .WithMessage(_ => "Необходимо указать часы.");
        RuleFor(v => v.PricePerHour)
            .GreaterThan(decimal.Zero)
            .WithMessage(_ => "Необходимо указать цену.");
        RuleFor(v => v.ActivityId)
            .GreaterThan(0)
            .WithMessage(_ => "Необходимо указать активность.");
        // UserId is checked only for emptiness, with no format rule applied to it.
        RuleFor(v => v.UserId)
            .NotEmpty()
            .WithMessage(_ => "Необходимо указать сотрудника.");
        RuleFor(v => v.SubProjectId)
            .GreaterThan(0)
            .WithMessage(_ => "Необходимо указать этап.");
    }
}
