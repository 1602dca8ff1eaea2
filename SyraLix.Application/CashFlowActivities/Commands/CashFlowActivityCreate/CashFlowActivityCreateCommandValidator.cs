/*
 * Validates the cash flow activity create command.
 */
using SyraLix.Shared.Models.CashFlowActivities;
using SyraLix.Application.Common.Extensions;
using FluentValidation;

namespace SyraLix.Application.CashFlowActivities.Commands.CashFlowActivityCreate
{
    public sealed class CashFlowActivityCreateCommandValidator : AbstractValidator<CashFlowActivityCreateCommand>
    {
        public CashFlowActivityCreateCommandValidator()
        {
            // NotEmpty rejects a null, empty or whitespace-only Name. The length limit comes from
            // DataSchema.NameMaximumLength.
            RuleFor(v => v.Name).NotEmpty().WithMessage("Название обязательно для заполнения.").MaximumLength(DataSchema.NameMaximumLength).WithMessage($"Название не должно превышать {DataSchema.NameMaximumLength} символов");
        }
    }
}
