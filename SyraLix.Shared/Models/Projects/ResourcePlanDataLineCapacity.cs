/*
 * One dated capacity entry for a user, naming the project, sub-project and activity, with hours
 * per day, hourly price and hours available from the business calendar.
 */
namespace SyraLix.Shared.Models.Projects;

public sealed class ResourcePlanDataLineCapacity
{
    /// <summary>
    /// The ID members have setters, while the other members are init-only.
    /// </summary>
    public long ProjectId { get; set; }
    public string ProjectName { get; init; }

    public long SubProjectId { get; set; }
    public string SubProjectName { get; init; }

    public long ActivityId { get; set; }
    public string ActivityName { get; init; }

    public decimal HoursPerDay { get; init; }
    public decimal PricePerHour { get; init; }

    public decimal AvailableHoursPerDayFromBusinessCalendar { get; init; }
    public DateTime Date { get; init; }
    public string UserId { get; init; }
}
