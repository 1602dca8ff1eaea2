/*
 * Part of a project with an optional date span, an optional budget, forecast and actual dates for
 * signing the act, and its own activities, capacity plans and time sheets.
 */
namespace SyraLix.Domain.Core.Entities;

public class SubProject
{
    public long Id { get; set; }

    public string Name { get; set; } = null!;

    public string? Description { get; set; }

    public long ProjectId { get; set; }

    public Project Project { get; set; } = null!;

    public DateTime? StartDate { get; set; }

    public DateTime? EndDate { get; set; }

    /// <summary>
    /// Null means no budget is set, which differs from a budget of zero.
    /// </summary>
    public decimal? Budget { get; set; }

    public DateTime? ActSigningForecastDate { get; set; }

    public DateTime? ActSigningDate { get; set; }

    public ICollection<SubProjectCapacity> SubProjectCapacities { get; set; } = new List<SubProjectCapacity>();

    public ICollection<TimeSheet> TimeSheets { get; set; } = new List<TimeSheet>();

    public ICollection<TimeSheetActivity> Activities { get; set; } = new List<TimeSheetActivity>();
}
