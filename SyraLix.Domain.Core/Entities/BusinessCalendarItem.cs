/*
 * Hours for one calendar day, with the date split into three integers that nothing here checks
 * form a real date.
 */
namespace SyraLix.Domain.Core.Entities;

public class BusinessCalendarItem
{
    public long Id { get; set; }

    public int Year { get; set; }

    public int Month { get; set; }

    public int Day { get; set; }

    public decimal Hours { get; set; }
}
