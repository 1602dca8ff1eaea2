/*
 * Rejects create commands whose name is blank or too long, or whose amount, organization or
 * activity identifier is not positive. Each RuleFor is evaluated on its own, so one command can
 * collect several failures at once.
 */
using FluentValidation;
using SyraLix.Application.Common.Extensions;
using SyraLix.Shared.Models.CashFlowItems;

namespace SyraLix.Application.CashFlowItems.Commands.CashFlowItemCreate;

/// <summary>
/// <see cref="CashFlowItemCreateCommand"/> instance validator.
/// </summary>
public sealed class CashFlowItemCreateCommandValidator : AbstractValidator<CashFlowItemCreateCommand>
{
    /// <summary>
    /// These texts match the update validator's constants, so changing only one set makes the two
    /// commands report differently.
    /// </summary>
    private const string AmountIsRequiredValidatorText = "Необходимо указать сумму.";
    private const string OrganizationIdIsRequiredValidatorText = "Необходимо указать организацию.";
    private const string CashFlowActivityIdIsRequiredValidatorText = "Необходимо указать статью.";

    /// <summary>
    /// Initializes a new instance of the <see cref="CashFlowItemCreateCommandValidator"/> class.
    /// </summary>
    public CashFlowItemCreateCommandValidator()
    {
        // NotEmpty also fails on null or whitespace-only names, and each WithMessage applies to
        // the rule just before it.
        RuleFor(v => v.Name)
            .NotEmpty()
            .WithMessage(_ => "Название обязательно для заполнения.")
            .MaximumLength(DataSchema.NameMaximumLength)
            .WithMessage(_ => $"Название не должно превышать {DataSchema.NameMaximumLength} символов");

        // Zero and negative values both fail with the missing-amount text, so an Amount of -5 is
        // reported as not given.
        RuleFor(v => v.Amount)
            .GreaterThan(0)
            .WithMessage(_ => AmountIsRequiredValidatorText);

        RuleFor(v => v.OrganizationId)
            .GreaterThan(0)
            .WithMessage(_ => OrganizationIdIsRequiredValidatorText);

        RuleFor(v => v.CashFlowActivityId)
            .GreaterThan(0)
            .WithMessage(_ => CashFlowActivityIdIsRequiredValidatorText);
    }
}
