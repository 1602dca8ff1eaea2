/*
 * Request to generate the calendar days of one year, answered with a bool.
 */
namespace SyraLix.Shared.Models.BusinessCalendarItems;

public sealed class BusinessCalendarItemGenerateDataForYearCommand : IRequest<bool>
{
    public int Year { get; set; }
}
