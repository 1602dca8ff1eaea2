/*
 * Reads the business calendar rows whose dates fall inside an inclusive range and returns each as
 * a date with its hours.
 */
using SyraLix.Application.Common.Interfaces;

using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.BusinessCalendarItems.Helpers
{
    internal static class BusinessCalendarItemsHelper
    {
        internal static async Task<List<BusinessCalendarForPeriod>> GetBusinessCalendarForPeriod(
            IApplicationDbContext context,
            DateTime startDate, DateTime endDate,
            CancellationToken cancellationToken)
        {
            // Each row's Year, Month and Day form a midnight DateTime before comparing. A
            // startDate with a time of day, such as 10:00, therefore excludes that first day,
            // while an endDate at midnight still includes its own day.
            return await context.BusinessCalendarItems
                .Where(bci => new DateTime(bci.Year, bci.Month, bci.Day) >= startDate && new DateTime(bci.Year, bci.Month, bci.Day) <= endDate)
                .Select(bci => new BusinessCalendarForPeriod
                {
                    Date = new DateTime(bci.Year, bci.Month, bci.Day),
                    Hours = bci.Hours
                })
                .ToListAsync(cancellationToken).ConfigureAwait(false);
        }
    }

    /// <summary>
    /// A plain carrier for one calendar day's date and hours.
    /// </summary>
    internal sealed class BusinessCalendarForPeriod
    {
        public DateTime Date { get; set; }
        public decimal Hours { get; set; }
    }
}
