/*
 * Serves a profit-and-loss report for a twelve-month window starting on the first day of a given
 * month. One handler returns month-end balances from the shared cumulative helper plus income and
 * expense totals per month. Three others return paged report lines built from the same filtered
 * items, grouped by activity, by project or by individual item. ProfitAndLossStatementPeriod holds
 * the pieces they share: the window computation, the base item filter excluding cancelled items,
 * and the line builder all three line handlers call.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using SyraLix.Application.CashFlowItems.Helpers;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.CashFlowItems;

namespace SyraLix.Application.CashFlowItems.Queries;

/// <summary>
/// БДР за 12 месяцев от начального: остатки на конец месяцев, приходы и расходы по месяцам.
/// </summary>
public sealed class CashFlowItemsGetProfitAndLossStatementDataRequestHandler(IApplicationDbContext context)
    : IRequestHandler<CashFlowItemsGetProfitAndLossStatementDataRequest, CashFlowItemsGetProfitAndLossStatementDataResponse>
{
    public async Task<CashFlowItemsGetProfitAndLossStatementDataResponse> Handle(CashFlowItemsGetProfitAndLossStatementDataRequest request, CancellationToken cancellationToken)
    {
        // Balances and monthly totals both use this window, so their months line up.
        var (start, end) = ProfitAndLossStatementPeriod.Of(request.StartYear, request.StartMonth);
        var balances = await CashFlowItemCumulativeTotalHelper.GetCumulativeMonthlyTotalQuery(
            new CashFlowItemSchedulerRequest { StartDate = start, EndDate = end, OrganizationIds = request.OrganizationIds },
            context, cancellationToken).ConfigureAwait(false);

        // Grouping and summing run in the database. The result has one row for each month and
        // direction that has items, so a month with no income or no expense simply has no row for
        // it.
        var data = await ProfitAndLossStatementPeriod.Items(context, start, end, request.OrganizationIds)
            .GroupBy(item => new { item.PaymentDate.Year, item.PaymentDate.Month, item.Activity.IsIncome })
            .Select(g => new CashFlowItemProfitAndLossStatementIncomeByMonthModel
            {
                Year = g.Key.Year, Month = g.Key.Month, IsIncome = g.Key.IsIncome, Amount = g.Sum(item => item.Amount)
            })
            .ToListAsync(cancellationToken).ConfigureAwait(false);

        // Balances are sorted here by year, then month, so the response order does not depend on
        // the order the helper returns.
        return new CashFlowItemsGetProfitAndLossStatementDataResponse
        {
            Balances = balances.OrderBy(b => b.Year).ThenBy(b => b.Month).ToList(),
            Data = data
        };
    }
}

/// <summary>
/// Report lines per cash-flow activity, keyed by the activity id and name.
/// </summary>
public sealed class CashFlowItemsGetProfitAndLossStatementActivitiesDataRequestHandler(IApplicationDbContext context)
    : IRequestHandler<CashFlowItemsGetProfitAndLossStatementActivitiesDataRequest, CashFlowItemsGetProfitAndLossStatementLinesDataResponse>
{
    public Task<CashFlowItemsGetProfitAndLossStatementLinesDataResponse> Handle(CashFlowItemsGetProfitAndLossStatementActivitiesDataRequest request, CancellationToken cancellationToken)
        => ProfitAndLossStatementPeriod.LinesAsync(context, request.StartYear, request.StartMonth, request.OrganizationIds, request.IsIncome,
            request.Skip, request.Top, item => new ProfitAndLossStatementPeriod.Line(item.CashFlowActivityId, item.Activity.Name), cancellationToken);
}

/// <summary>
/// Report lines per project. Items without a project are gathered under id 0 and a fixed no-project
/// label.
/// </summary>
public sealed class CashFlowItemsGetProfitAndLossStatementProjectsDataRequestHandler(IApplicationDbContext context)
    : IRequestHandler<CashFlowItemsGetProfitAndLossStatementProjectsDataRequest, CashFlowItemsGetProfitAndLossStatementLinesDataResponse>
{
    public Task<CashFlowItemsGetProfitAndLossStatementLinesDataResponse> Handle(CashFlowItemsGetProfitAndLossStatementProjectsDataRequest request, CancellationToken cancellationToken)
        => ProfitAndLossStatementPeriod.LinesAsync(context, request.StartYear, request.StartMonth, request.OrganizationIds, request.IsIncome,
            request.Skip, request.Top, item => new ProfitAndLossStatementPeriod.Line(item.ProjectId ?? 0, item.Project == null ? "Без проекта" : item.Project.Name), cancellationToken);
}

/// <summary>
/// One report line per cash-flow item, since each item's own id and name form the key.
/// </summary>
public sealed class CashFlowItemsGetProfitAndLossStatementItemsDataRequestHandler(IApplicationDbContext context)
    : IRequestHandler<CashFlowItemsGetProfitAndLossStatementItemsDataRequest, CashFlowItemsGetProfitAndLossStatementLinesDataResponse>
{
    public Task<CashFlowItemsGetProfitAndLossStatementLinesDataResponse> Handle(CashFlowItemsGetProfitAndLossStatementItemsDataRequest request, CancellationToken cancellationToken)
        => ProfitAndLossStatementPeriod.LinesAsync(context, request.StartYear, request.StartMonth, request.OrganizationIds, request.IsIncome,
            request.Skip, request.Top, item => new ProfitAndLossStatementPeriod.Line(item.Id, item.Name), cancellationToken);
}

/// <summary>
/// Период БДР и его строки: записи (кроме аннулированных) выбранных организаций, сгруппированные по статье, проекту или записи.
/// </summary>
public static class ProfitAndLossStatementPeriod
{
    /// <summary>
    /// Used as the grouping key in LinesAsync. As a record it compares by Id and Name, so items
    /// with equal values fall into one group.
    /// </summary>
    public sealed record Line(long Id, string Name);

    /// <summary>
    /// Example: month 3 gives a start on the 1st of month 3 and an end on the last day of month 2
    /// of the following year, which is twelve whole months.
    /// </summary>
    public static (DateTime Start, DateTime End) Of(int year, int month)
    {
        var start = new DateTime(year, month, 1);
        return (start, start.AddMonths(12).AddDays(-1));
    }

    public static IQueryable<CashFlowItem> Items(IApplicationDbContext context, DateTime start, DateTime end, IEnumerable<long>? organizationIds)
    {
        // The end is widened to an exclusive bound at the next midnight, so items timed later on
        // the last day stay in.
        var endOfDay = end.AddDays(1);
        // A null or empty list leaves every organization in.
        var ids = organizationIds?.ToList() ?? [];
        var query = context.CashFlowItems.Where(item => item.Status != (int)CashFlowItemStatus.Cancelled && item.PaymentDate >= start && item.PaymentDate < endOfDay);
        return ids.Count > 0 ? query.Where(item => ids.Contains(item.OrganizationId)) : query;
    }

    public static async Task<CashFlowItemsGetProfitAndLossStatementLinesDataResponse> LinesAsync(IApplicationDbContext context, int year, int month,
        IEnumerable<long>? organizationIds, bool isIncome, int skip, int top, Func<CashFlowItem, Line> line,
        CancellationToken cancellationToken)
    {
        var (start, end) = Of(year, month);
        // Activity and Project must be loaded because grouping happens in memory after
        // ToListAsync. The key selectors read Activity.Name and Project.Name, which would
        // otherwise be unset. The IsIncome filter still runs in the database.
        var items = await Items(context, start, end, organizationIds)
            .Include(item => item.Activity)
            .Include(item => item.Project)
            .Where(item => item.Activity.IsIncome == isIncome)
            .AsNoTracking()
            .ToListAsync(cancellationToken).ConfigureAwait(false);

        // Lines are sorted by name, and each carries sums per year and month of its items. A month
        // with no items for that line has no entry.
        var lines = items
            .GroupBy(line)
            .OrderBy(g => g.Key.Name)
            .Select(g => new CashFlowItemsProfitAndLossStatementLineData
            {
                ItemId = g.Key.Id,
                ItemName = g.Key.Name,
                Amounts = g.GroupBy(item => new { item.PaymentDate.Year, item.PaymentDate.Month })
                    .Select(m => new CashFlowItemProfitAndLossStatementAmountByMonthModel { Year = m.Key.Year, Month = m.Key.Month, Amount = m.Sum(item => item.Amount) })
                    .ToList()
            })
            .ToList();

        // Count is the total before paging. A top of zero or less returns every line after skip;
        // for example, 30 lines with skip 10 and top 0 give 20.
        return new CashFlowItemsGetProfitAndLossStatementLinesDataResponse { Count = lines.Count, Data = lines.Skip(skip).Take(top > 0 ? top : lines.Count).ToList() };
    }
}
