/*
 * Records a balance correction for one organization on a given date. It gets the running total for
 * that day from CashFlowItemCumulativeTotalHelper and compares it with the requested new balance.
 * It then adds one actual cash flow item for the difference, under the adjustment activity whose
 * income flag matches the sign. When the balance already matches, or no such activity exists,
 * nothing is saved and an empty model is returned.
 */
namespace SyraLix.Application.CashFlowItems.Commands.CashFlowItemAdjustment;

using SyraLix.Application.CashFlowItems.Helpers;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Domain.Core.Entities;
using SyraLix.Domain.Core.Enums;
using SyraLix.Shared.Models.CashFlowItems;
using MediatR;
using Microsoft.EntityFrameworkCore;

public sealed class CashFlowItemAdjustmentCommandHandler(IApplicationDbContext context) 
    : IRequestHandler<CashFlowItemsAdjustmentCommand, CashFlowItemModel>
{
    private readonly IApplicationDbContext _context = context;

    public Task<CashFlowItemModel> Handle(CashFlowItemsAdjustmentCommand request, CancellationToken cancellationToken)
    {
        if (request is null)
        {
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));
        }

        return HandleInternal(request, cancellationToken);
    }

    private async Task<CashFlowItemModel> HandleInternal(CashFlowItemsAdjustmentCommand command, CancellationToken cancellationToken)
    {
        // The window runs from local midnight of the adjustment date to the adjustment moment
        // itself, so only that day's totals are queried.
        var startDate = new DateTime(command.AdjustmentDate.Year, command.AdjustmentDate.Month, command.AdjustmentDate.Day, 0, 0, 0, DateTimeKind.Local);

        var request = new CashFlowItemSchedulerRequest
        {
            EndDate = command.AdjustmentDate,
            OrganizationIds = [command.OrganizationId],
            StartDate = startDate,
        };

        var totals = await CashFlowItemCumulativeTotalHelper.GetCumulativeDailyTotalQuery(request, _context, cancellationToken).ConfigureAwait(false);

        // If the helper returns no row for that day, the current total is taken as zero.
        var total = totals.Find(item => item.PaymentDate.Date == command.AdjustmentDate.Date) ?? new CashFlowItemSchedulerModel { Amount = 0, PaymentDate = command.AdjustmentDate };

        // With a total of 1000 and a new balance of 1200, the difference is 200 and an income item
        // of 200 is written. A new balance of 800 gives -200, which becomes an expense item with
        // amount 200.
        var difference = command.NewBalance - total.Amount;

        if (difference == 0)
        {
            return new CashFlowItemModel { };
        }

        var activity = await _context.CashFlowActivities.FirstOrDefaultAsync(activity => activity.IsAdjustment && activity.IsIncome == (difference > 0), cancellationToken).ConfigureAwait(false);

        if (activity is null)
        {
            return new CashFlowItemModel { };
        }

        var entity = new CashFlowItem
        {
            Amount = Math.Abs(difference),
            CashFlowActivityId = activity.Id,
            Name = activity.Name,
            OrganizationId = command.OrganizationId,
            PaymentDate = command.AdjustmentDate,
            Status = (int)CashFlowItemStatus.Actual,
        };

        await _context.CashFlowItems.AddAsync(entity, cancellationToken).ConfigureAwait(false);
        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
        return entity.MapToModel();
    }
}
