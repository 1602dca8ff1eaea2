/*
 * Planned hours per day and hourly price for one user on one activity of one subproject, over a
 * date span where either bound may be null.
 */
namespace SyraLix.Domain.Core.Entities;

public class SubProjectCapacity
{
    public long Id { get; set; }

    public decimal HoursPerDay { get; set; }

    public decimal PricePerHour { get; set; }

    public DateTime? StartDate { get; set; }

    public DateTime? EndDate { get; set; }

    public long ActivityId { get; set; }

    public TimeSheetActivity Activity { get; set; } = null!;

    public string UserId { get; set; } = null!;

    public ApplicationUser User { get; set; } = null!;

    public long SubProjectId { get; set; }

    public SubProject SubProject { get; set; } = null!;
}
