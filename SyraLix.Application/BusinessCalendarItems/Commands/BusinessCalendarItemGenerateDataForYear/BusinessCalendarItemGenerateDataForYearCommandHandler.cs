/*
 * Builds or refreshes the business calendar for one year, with one row per day. HandleInternal
 * loads that year's existing rows once, then walks every date from January 1 to December 31.
 * Missing days are added and existing days are overwritten, with 0 hours on Saturday and Sunday
 * and 8 on any other day. A single save commits everything and true is returned.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.BusinessCalendarItems;

using MediatR;

using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.BusinessCalendarItems.Commands.BusinessCalendarItemGenerateDataForYear
{
    public sealed class BusinessCalendarItemGenerateDataForYearCommandHandler : IRequestHandler<BusinessCalendarItemGenerateDataForYearCommand, bool>
    {
        private readonly IApplicationDbContext _context;
        public BusinessCalendarItemGenerateDataForYearCommandHandler(IApplicationDbContext context) { _context = context; }

        public Task<bool> Handle(BusinessCalendarItemGenerateDataForYearCommand request, CancellationToken cancellationToken)
        {
            if (request == null) { throw new InvalidArgumentException("Объект не может быть null", nameof(request)); }
            return HandleInternal(request, cancellationToken);
        }

        private async Task<bool> HandleInternal(BusinessCalendarItemGenerateDataForYearCommand request, CancellationToken cancellationToken)
        {
            // Loading the year's rows up front lets each day be matched in memory instead of with
            // one query per day.
            var existingItems = await _context.BusinessCalendarItems.Where(l => l.Year == request.Year).ToListAsync(cancellationToken).ConfigureAwait(false);
            // The span from January 1 to December 31 plus one gives the day count: 365, or 366 in
            // a leap year such as 2024. A year outside DateTime's range makes the constructor
            // throw.
            var daysCount = (new DateTime(request.Year, 12, 31) - new DateTime(request.Year, 1, 1)).TotalDays + 1;
            var firstDay = new DateTime(request.Year, 1, 1);
            for (var i = 0; i < daysCount; i++)
            {
                var currentDay = firstDay.AddDays(i);
                // Matching on Month and Day against the loaded list means a rerun finds the
                // existing rows, so it creates no duplicate days.
                var item = existingItems.Find(it => it.Year == request.Year && it.Month == currentDay.Month && it.Day == currentDay.Day);
                if (item == null)
                {
                    item = new BusinessCalendarItem
                    {
                        Year = request.Year, Month = currentDay.Month, Day = currentDay.Day,
                        Hours = currentDay.DayOfWeek == DayOfWeek.Saturday || currentDay.DayOfWeek == DayOfWeek.Sunday ? 0 : 8
                    };
                    _context.BusinessCalendarItems.Add(item);
                }
                else
                {
                    // Existing rows are reset to the weekday/weekend default, so any hours set
                    // earlier for that year are replaced.
                    item.Hours = currentDay.DayOfWeek == DayOfWeek.Saturday || currentDay.DayOfWeek == DayOfWeek.Sunday ? 0 : 8;
                }
            }
            // Adds and updates for the whole year go to the database in one SaveChanges call.
            await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
            return true;
        }
    }
}
