using FluentValidation;
using SyraLix.Shared.Models.CashFlowItems;

namespace SyraLix.Application.CashFlowItems.Commands.CashFlowItemDelete;

/// <summary>
/// <see cref="CashFlowItemDeleteCommand"/> instance validator.
/// </summary>
public sealed class CashFlowItemDeleteCommandValidator : AbstractValidator<CashFlowItemDeleteCommand>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CashFlowItemDeleteCommandValidator"/> class.
    /// </summary>
    public CashFlowItemDeleteCommandValidator()
    {
        // An Id of zero or below is treated as not given. The update validator uses the same rule
        // and message.
        RuleFor(v => v.Id)
            .GreaterThan(0)
            .WithMessage(_ => "Необходимо указать идентификатор объекта.");
    }
}
