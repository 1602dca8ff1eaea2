/*
 * One calendar day for the scheduler: its date, working hours and an optional label.
 */
namespace SyraLix.Shared.Models.BusinessCalendarItems;

public class BusinessCalendarItemSchedulerModel
{
    public DateTime Date { get; set; }

    public decimal Hours { get; set; }

    public string? Text { get; set; }
}
