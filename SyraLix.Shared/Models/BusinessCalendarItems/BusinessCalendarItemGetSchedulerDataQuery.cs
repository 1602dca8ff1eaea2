/*
 * Query for scheduler entries between two dates, answered with a list of day models.
 */
namespace SyraLix.Shared.Models.BusinessCalendarItems;

public sealed class BusinessCalendarItemGetSchedulerDataQuery : IRequest<List<BusinessCalendarItemSchedulerModel>>
{
    public DateTime StartDate { get; set; }

    public DateTime EndDate { get; set; }
}
