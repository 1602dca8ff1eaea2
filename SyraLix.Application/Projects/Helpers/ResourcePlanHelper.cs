/*
 * Expands resource plan capacity entries into one line per working day. The business calendar for
 * the requested start and end dates is loaded once. Then each capacity's own date range is walked
 * day by day. A ResourcePlanDataLineCapacity is added only for days that the calendar lists with
 * positive hours. Each line copies the capacity's project, sub-project, activity, rate and user
 * fields, plus that day's available hours and date.
 */
using SyraLix.Application.BusinessCalendarItems.Helpers;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Projects.Queries.GetResourcePlan;
using SyraLix.Shared.Models.Projects;

namespace SyraLix.Application.Projects.Helpers;

internal static class ResourcePlanHelper
{
    internal static async Task<List<ResourcePlanDataLineCapacity>> GetResourcePlanItemsAccordingBusinessCalendar(
        IApplicationDbContext context,
        DateTime startDate,
        DateTime endDate,
        List<ResourcePlanQueryDataLineCapacity> capacities,
        CancellationToken cancellationToken
    )
    {
        List<ResourcePlanDataLineCapacity> data = new List<ResourcePlanDataLineCapacity>();

        // Null or empty input returns the empty list without querying the calendar.
        if (capacities == null || capacities.Count == 0)
        {
            return data;
        }

        List<BusinessCalendarForPeriod> businessCalendarForPeriod =
            await BusinessCalendarItemsHelper.GetBusinessCalendarForPeriod(context, startDate, endDate, cancellationToken)
                .ConfigureAwait(false);

        foreach (var item in capacities)
        {
            // The range is inclusive: a StartDate on day 1 and an EndDate on day 3 give 2 days + 1
            // = 3 iterations. Days counts whole days only, so a difference in time of day shorter
            // than a full day is dropped.
            int totalMonthDaysCount = (item.EndDate - item.StartDate).Days + 1;

            for (int i = 0; i < totalMonthDaysCount; i++)
            {
                DateTime currentDay = item.StartDate.AddDays(i);
                // Matching uses exact DateTime equality, so an entry is found only if its Date has
                // the same time part as currentDay. Days outside the loaded period or missing from
                // the calendar produce no line. Each day runs a linear search of the calendar
                // list.
                BusinessCalendarForPeriod? bscItem =
                    businessCalendarForPeriod.FirstOrDefault(bc => bc.Date == currentDay);
                // A listed day with 0 hours is skipped, just like a day that has no calendar
                // entry.
                if (bscItem != null && bscItem.Hours > 0)
                {
                    data.Add(new ResourcePlanDataLineCapacity()
                    {
                        ProjectId = item.ProjectId,
                        ProjectName = item.ProjectName,
                        SubProjectId = item.SubProjectId,
                        SubProjectName = item.SubProjectName,
                        ActivityId = item.ActivityId,
                        ActivityName = item.ActivityName,
                        HoursPerDay = item.HoursPerDay,
                        PricePerHour = item.PricePerHour,
                        AvailableHoursPerDayFromBusinessCalendar = bscItem.Hours,
                        Date = currentDay,
                        UserId = item.UserId
                    });
                }
            }
        }

        return data;
    }
}
