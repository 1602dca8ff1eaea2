/*
 * Answers the scheduler's request for business calendar data between StartDate and EndDate. Handle
 * rejects a null request, then HandleInternal filters the calendar rows by the date built from
 * their Year, Month and Day, and projects each row to a date plus its hours.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.BusinessCalendarItems;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.BusinessCalendarItems.Queries.GetItemsForScheduler
{
    public sealed class BusinessCalendarItemGetSchedulerDataQueryHandler : IRequestHandler<BusinessCalendarItemGetSchedulerDataQuery, List<BusinessCalendarItemSchedulerModel>>
    {
        private readonly IApplicationDbContext _context;
        public BusinessCalendarItemGetSchedulerDataQueryHandler(IApplicationDbContext context) { _context = context; }

        public Task<List<BusinessCalendarItemSchedulerModel>> Handle(BusinessCalendarItemGetSchedulerDataQuery request, CancellationToken cancellationToken)
        {
            if (request == null) { throw new InvalidArgumentException("Объект не может быть null", nameof(request)); }
            return HandleInternal(request, cancellationToken);
        }

        private async Task<List<BusinessCalendarItemSchedulerModel>> HandleInternal(BusinessCalendarItemGetSchedulerDataQuery request, CancellationToken cancellationToken)
        {
            // Both bounds are inclusive and compare against midnight of each day. A StartDate
            // later than EndDate yields an empty list, and days with no row are simply absent.
            // With no OrderBy, the database decides the order of the returned rows.
            return await _context.BusinessCalendarItems
                .Where(bci => new DateTime(bci.Year, bci.Month, bci.Day) >= request.StartDate && new DateTime(bci.Year, bci.Month, bci.Day) <= request.EndDate)
                .Select(bci => new BusinessCalendarItemSchedulerModel
                {
                    Date = new DateTime(bci.Year, bci.Month, bci.Day),
                    Hours = bci.Hours
                }).ToListAsync(cancellationToken).ConfigureAwait(false);
        }
    }
}
