/*
 * Activity defined within one subproject, to which time sheets are booked.
 */
namespace SyraLix.Domain.Core.Entities;

public class TimeSheetActivity
{
    public long Id { get; set; }

    public string Name { get; set; } = null!;

    public string? Description { get; set; }

    /// <summary>
    /// Each activity belongs to exactly one subproject through this required key.
    /// </summary>
    public long SubProjectId { get; set; }

    public SubProject SubProject { get; set; } = null!;

    public ICollection<TimeSheet> TimeSheets { get; set; } = new List<TimeSheet>();
}
