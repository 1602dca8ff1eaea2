/*
 * Builds running cash balances from non-cancelled cash flow items, either per month or per day
 * over a requested range, optionally limited to the requested organizations. Both paths start from
 * GetMainQuery and let the database group and sum net amounts, with income positive and other
 * activity negative. They then complete the result in memory, adding rows for periods with no
 * payments and carrying the previous balance forward. The monthly path seeds the carry with the
 * sum of everything before the start month. The daily path instead uses a database-computed
 * cumulative total per payment timestamp and an anchor date at or before the range. Gap rows are
 * appended to the end of the list, so results are not sorted by date.
 */
using Microsoft.EntityFrameworkCore;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.CashFlowItems;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SyraLix.Application.CashFlowItems.Helpers;

public static class CashFlowItemCumulativeTotalHelper
{
    public static Task<List<CashFlowItemProfitAndLossStatementAmountByMonthModel>> GetCumulativeMonthlyTotalQuery(
        CashFlowItemSchedulerRequest request,
        IApplicationDbContext context,
        CancellationToken cancellationToken)
    {
        // The null checks run before any async work starts, so a null argument throws at the call
        // itself rather than inside the returned task.
        ArgumentNullException.ThrowIfNull(request);
        ArgumentNullException.ThrowIfNull(context);

        return GetCumulativeMonthlyTotalQueryInternal(request, context, cancellationToken);
    }

    public static Task<List<CashFlowItemSchedulerModel>> GetCumulativeDailyTotalQuery(
        CashFlowItemSchedulerRequest request,
        IApplicationDbContext context,
        CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(request);
        ArgumentNullException.ThrowIfNull(context);

        return GetCumulativeDailyTotalQueryInternal(request, context, cancellationToken);
    }

    private static async Task<List<CashFlowItemProfitAndLossStatementAmountByMonthModel>> GetCumulativeMonthlyTotalQueryInternal(
        CashFlowItemSchedulerRequest request,
        IApplicationDbContext context,
        CancellationToken cancellationToken)
    {
        var mainQuery = GetMainQuery(request, context);
        // Moves the end to 23:59:59 of the end day, so when EndDate holds midnight, payments later
        // that day are still counted.
        var endDate = request.EndDate.AddHours(23).AddMinutes(59).AddSeconds(59);

        // Net totals per month from the first day of the start month; these are plain sums and
        // only become cumulative in FillMonthGapsWithLastAmount.
        var query = mainQuery
            .Where(item => item.PaymentDate <= endDate && item.PaymentDate >= new DateTime(request.StartDate.Year, request.StartDate.Month, 1))
            .GroupBy(item => new { item.PaymentDate.Year, item.PaymentDate.Month })
            .Select(g => new CashFlowItemProfitAndLossStatementAmountByMonthModel
            {
                Year = g.Key.Year,
                Month = g.Key.Month,
                Amount = g.Sum(item => item.Activity.IsIncome ? item.Amount : -item.Amount),
            });

        var items = await query
            .AsNoTracking().ToListAsync(cancellationToken)
            .ConfigureAwait(false);

        var startDate = request.StartDate;
        // Last second of the day before the start month: a start of 15 March gives 29 February
        // 23:59:59 in a leap year, so the opening sum leaves out the whole start month, which the
        // grouped query already covers.
        var previousDataEndDate = new DateTime(startDate.Year, startDate.Month, 1, 23, 59, 59, DateTimeKind.Local).AddDays(-1);

        var previousSum = await GetMainQuery(request, context)
            .Where(it => it.PaymentDate <= previousDataEndDate)
            .Select(item => item.Activity.IsIncome ? item.Amount : -item.Amount)
            .SumAsync(item => item, cancellationToken)
            .ConfigureAwait(false);

        FillMonthGapsWithLastAmount(items, request.StartDate, endDate, previousSum);
        return items;
    }

    private static async Task<List<CashFlowItemSchedulerModel>> GetCumulativeDailyTotalQueryInternal(
        CashFlowItemSchedulerRequest request,
        IApplicationDbContext context,
        CancellationToken cancellationToken)
    {
        var mainQuery = GetMainQuery(request, context);

        var endDate = request.EndDate.AddHours(23).AddMinutes(59).AddSeconds(59);

        // Amount is a correlated subquery over all non-cancelled items up to and including the
        // group's timestamp, so each row carries the balance after that payment time; with no
        // organization filter it counts items with a positive OrganizationId. OutcomeAmount is
        // negated, so IncomeAmount plus OutcomeAmount is the group's net change. Groups are keyed
        // by the full PaymentDate, so two times on one day form separate rows.
        var query = mainQuery
        .Where(item => item.PaymentDate <= endDate)
        .GroupBy(item => item.PaymentDate)
        .Select(g => new CashFlowItemSchedulerModel
        {
            PaymentDate = g.Key,
            IncomeAmount = g.Where(item => item.Activity.IsIncome).Sum(item => item.Amount),
            OutcomeAmount = g.Where(item => !item.Activity.IsIncome).Sum(item => -item.Amount),
            Amount = context.CashFlowItems
                .Where(c => c.PaymentDate <= g.Key && c.Status != (int)CashFlowItemStatus.Cancelled &&
                    (request.OrganizationIds != null && request.OrganizationIds.Any()
                        ? request.OrganizationIds.Contains(c.OrganizationId)
                        : c.OrganizationId > 0))
                .Sum(item => item.Activity.IsIncome ? item.Amount : -item.Amount),
        });

        // The anchor row's cumulative Amount gives the balance entering the range; null means no
        // item at or before the start and none inside the range, and the result is then empty.
        var lastCashFlowPaymentDateLessOrEqualToStartDate = await FindLatestExistingItemDateBeforeGivenInterval(
            request, context, cancellationToken).ConfigureAwait(false);

        List<CashFlowItemSchedulerModel> items;
        if (lastCashFlowPaymentDateLessOrEqualToStartDate.HasValue)
        {
            // Only the anchor group and later ones are loaded; older groups are not needed because
            // each Amount is already cumulative.
            query = query.Where(item => item.PaymentDate >= lastCashFlowPaymentDateLessOrEqualToStartDate
                && item.PaymentDate <= endDate);

            items = await query
                .AsNoTracking()
                .ToListAsync(cancellationToken)
                .ConfigureAwait(false);

            // When the anchor is an item found inside the range, filling starts at that date
            // instead of StartDate, so days before the first payment get no rows.
            var realStartDate = new DateTime(Math.Max(request.StartDate.Ticks, lastCashFlowPaymentDateLessOrEqualToStartDate.Value.Ticks), DateTimeKind.Local);
            FillDateGapsWithLastAmount(items, realStartDate, endDate);
        }
        else
        {
            items = [];
        }

        return items;
    }

    private static void FillDateGapsWithLastAmount(
        List<CashFlowItemSchedulerModel> items,
        DateTime startDate,
        DateTime endDate)
    {
        // The earliest row is the anchor group, and its Amount is the balance after its own
        // payments.
        var initModel = items.MinBy(it => it.PaymentDate);
        if (initModel is null)
        {
            return;
        }

        var initAmount = initModel.Amount;
        // For example, Amount 500 with IncomeAmount 50 and OutcomeAmount -20 gives an opening
        // balance of 470.
        if (initModel.PaymentDate.Date == startDate.Date)
        {
            // остаток на начало первого дня - без его собственных платежей
            initAmount -= initModel.IncomeAmount + initModel.OutcomeAmount;
        }

        // Walks each calendar day of the range. A missing day gets a row whose closing and opening
        // balance both equal the previous closing balance. An existing row keeps its Amount and
        // takes that balance as its opening.
        for (var day = startDate.Date; day.Date <= endDate.Date; day = day.AddDays(1))
        {
            // Find returns the first row with a matching date, so when a day has several
            // timestamps, only that row is updated and used for the carry.
            var existing = items.Find(it => it.PaymentDate.Date == day.Date);
            if (existing is null)
            {
                existing = new CashFlowItemSchedulerModel
                {
                    Amount = initAmount,
                    DayBeginAmount = initAmount,
                    PaymentDate = day,
                };
                items.Add(existing);
            }
            else
            {
                existing.DayBeginAmount = initAmount;
            }

            // This day's closing balance opens the next day.
            initAmount = existing.Amount;
        }
    }

    /// <summary>
    /// Turns per-month net sums into running totals in place: prevSum 100, a January net of 20, no
    /// February rows and a March net of -30 give 120, 120 and 90.
    /// </summary>
    private static void FillMonthGapsWithLastAmount(
        List<CashFlowItemProfitAndLossStatementAmountByMonthModel> items,
        DateTime startDate,
        DateTime endDate,
        decimal prevSum)
    {
        var lastAmount = prevSum;

        for (var day = new DateTime(startDate.Year, startDate.Month, 1); day.Date <= endDate.Date; day = day.AddMonths(1))
        {
            var existing = items.Find(it => it.Year == day.Date.Year && it.Month == day.Date.Month);
            if (existing is null)
            {
                existing = new CashFlowItemProfitAndLossStatementAmountByMonthModel
                {
                    Amount = lastAmount,
                    Year = day.Year,
                    Month = day.Month,
                };
                items.Add(existing);
            }
            else
            {
                // Adds the carried balance to this month's own net sum.
                existing.Amount += lastAmount;
            }

            lastAmount = existing.Amount;
        }
    }

    /// <summary>
    /// Returns the date of the latest item at or before StartDate or, if there is none, of the
    /// earliest item after StartDate up to EndDate; that second bound uses EndDate without the
    /// end-of-day extension.
    /// </summary>
    private static async Task<DateTime?> FindLatestExistingItemDateBeforeGivenInterval(
        CashFlowItemSchedulerRequest request,
        IApplicationDbContext context,
        CancellationToken cancellationToken)
    {
        DateTime? lastCashFlowPaymentDateLessOrEqualToStartDate = null;

        var lastCashFlowItemMainQuery = GetMainQuery(request, context);
        // Ordering ascending and taking the last element yields the latest payment at or before
        // the start.
        var lastCashFlowItem = await lastCashFlowItemMainQuery
            .Where(item => item.PaymentDate <= request.StartDate)
            .OrderBy(item => item.PaymentDate)
            .LastOrDefaultAsync(cancellationToken)
            .ConfigureAwait(false);

        if (lastCashFlowItem is null)
        {
            var firstFutureCashFlowItem = await lastCashFlowItemMainQuery
                .Where(item => item.PaymentDate > request.StartDate && item.PaymentDate <= request.EndDate)
                .OrderBy(item => item.PaymentDate)
                .FirstOrDefaultAsync(cancellationToken)
                .ConfigureAwait(false);
            if (firstFutureCashFlowItem is not null)
            {
                lastCashFlowPaymentDateLessOrEqualToStartDate = firstFutureCashFlowItem.PaymentDate;
            }
        }
        else
        {
            lastCashFlowPaymentDateLessOrEqualToStartDate = lastCashFlowItem.PaymentDate;
        }

        return lastCashFlowPaymentDateLessOrEqualToStartDate;
    }

    /// <summary>
    /// Shared base filter that drops cancelled items and, when OrganizationIds is non-empty, keeps
    /// only those organizations; a null or empty list applies no organization filter here.
    /// </summary>
    private static IQueryable<CashFlowItem> GetMainQuery(CashFlowItemSchedulerRequest request, IApplicationDbContext context)
    {
        var query = context.CashFlowItems
            .Include(c => c.Activity)
            .Where(item => item.Status != (int)CashFlowItemStatus.Cancelled);

        if (request.OrganizationIds != null && request.OrganizationIds.Any())
        {
            query = query.Where(item => request.OrganizationIds.Contains(item.OrganizationId));
        }

        return query;
    }
}
