/*
 * Validates a delete command. The id must be positive, and it must not point to an adjustment
 * activity, which is checked with an async query through the injected context.
 */
namespace SyraLix.Application.CashFlowActivities.Commands.CashFlowActivityDelete;

using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.CashFlowActivities;

using FluentValidation;
using Microsoft.EntityFrameworkCore;

/// <summary>
/// Валидатор для удаления activity
/// </summary>
public sealed class CashFlowActivityDeleteCommandValidator : AbstractValidator<CashFlowActivityDeleteCommand>
{
    private const string AdjustmentRecordsCantBeDeletedValidatorText = "Нельзя удалять записи для корректировки.";
    private readonly IApplicationDbContext _context;

    public CashFlowActivityDeleteCommandValidator(IApplicationDbContext context)
    {
        _context = context;

        RuleFor(v => v.Id)
            .GreaterThan(0)
            .WithMessage(_ => "Необходимо указать идентификатор объекта.");
        // The rule targets the whole command so the async check gets the id. An id with no
        // matching row passes this rule and reaches the handler's not-found path.
        RuleFor(v => v)
            .MustAsync(NotBeAdjustment)
            .WithMessage(_ => AdjustmentRecordsCantBeDeletedValidatorText);
    }

    private async Task<bool> NotBeAdjustment(CashFlowActivityDeleteCommand command, CancellationToken cancellationToken)
    {
        return !await _context.CashFlowActivities.AnyAsync(l => l.Id == command.Id && l.IsAdjustment, cancellationToken).ConfigureAwait(false);
    }
}
