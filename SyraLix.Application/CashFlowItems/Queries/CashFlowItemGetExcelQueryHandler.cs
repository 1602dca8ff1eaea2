/*
 * Builds an Excel file of cash-flow items paid up to the end of the requested day, optionally
 * limited to some organizations. Each item comes with its activity, organization, project and
 * subproject, and items are passed to the file builder in payment-date order.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.CashFlowItems;

namespace SyraLix.Application.CashFlowItems.Queries;

/// <summary>
/// Файл Excel с записями ДДС выбранных организаций по дату включительно.
/// </summary>
public sealed class CashFlowItemGetExcelQueryHandler(IApplicationDbContext context, IExcelFileBuilder excelFileBuilder)
    : IRequestHandler<CashFlowItemGetExcelQuery, byte[]>
{
    public async Task<byte[]> Handle(CashFlowItemGetExcelQuery request, CancellationToken cancellationToken)
    {
        // One day is added to the date part to give an exclusive bound that still covers every
        // time of day on the end date. For example, an item paid in the evening of that day is
        // still below the next midnight.
        var endOfDay = request.EndDate.Date.AddDays(1);
        var query = context.CashFlowItems
            .Include(item => item.Activity)
            .Include(item => item.Organization)
            .Include(item => item.Project)
            .Include(item => item.SubProject)
            .Where(item => item.PaymentDate < endOfDay);
        // A null or empty organization list applies no organization filter.
        if (request.OrganizationIds is { Count: > 0 })
        {
            query = query.Where(item => request.OrganizationIds.Contains(item.OrganizationId));
        }

        var items = await query.OrderBy(item => item.PaymentDate).AsNoTracking().ToListAsync(cancellationToken).ConfigureAwait(false);
        return excelFileBuilder.BuildCashFlowItemsFile(items);
    }
}
