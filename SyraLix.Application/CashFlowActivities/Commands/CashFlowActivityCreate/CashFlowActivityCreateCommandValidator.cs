using SyraLix.Shared.Models.CashFlowActivities;
using FluentValidation;

namespace SyraLix.Application.CashFlowActivities.Commands.CashFlowActivityCreate
{
    public sealed class CashFlowActivityCreateCommandValidator : AbstractValidator<CashFlowActivityCreateCommand>
    {
        public CashFlowActivityCreateCommandValidator()
        {
            RuleFor(v => v.Name).NotEmpty().WithMessage("Название обязательно для заполнения.").MaximumLength(1024).WithMessage($"Название не должно превышать {1024} символов");
        }
    }
}
