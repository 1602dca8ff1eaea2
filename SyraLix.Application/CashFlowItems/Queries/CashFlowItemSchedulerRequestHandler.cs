using MediatR;
using SyraLix.Application.CashFlowItems.Helpers;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.CashFlowItems;

namespace SyraLix.Application.CashFlowItems.Queries;

/// <summary>
/// Календарь ДДС: остаток на начало дня, приходы, расходы и остаток на конец каждого дня периода.
/// </summary>
public sealed class CashFlowItemSchedulerRequestHandler(IApplicationDbContext context)
    : IRequestHandler<CashFlowItemSchedulerRequest, List<CashFlowItemSchedulerModel>>
{
    /// <summary>
    /// The list is empty when no item is found. Rows may start before StartDate when the latest
    /// earlier item is older.
    /// </summary>
    public Task<List<CashFlowItemSchedulerModel>> Handle(CashFlowItemSchedulerRequest request, CancellationToken cancellationToken)
        => CashFlowItemCumulativeTotalHelper.GetCumulativeDailyTotalQuery(request, context, cancellationToken);
}
