/*
 * Requires only a positive organization id for an adjustment command; the date and new balance are
 * not checked here.
 */
namespace SyraLix.Application.CashFlowItems.Commands.CashFlowItemAdjustment;

using SyraLix.Shared.Models.CashFlowItems;

using FluentValidation;

public sealed class CashFlowItemAdjustmentCommandValidator : AbstractValidator<CashFlowItemsAdjustmentCommand>
{
    private const string OrganizationIdIsRequiredValidatorText = "Организация обязательна для заполнения.";

    public CashFlowItemAdjustmentCommandValidator()
    {
        RuleFor(v => v.OrganizationId)
            .GreaterThan(0)
            .WithMessage(_ => OrganizationIdIsRequiredValidatorText);
    }
}
