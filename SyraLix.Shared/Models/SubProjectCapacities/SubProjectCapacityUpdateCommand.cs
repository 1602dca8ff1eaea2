/*
 * Update request that inherits BaseModel and repeats the creation fields: hours, price, optional
 * dates, activity, user and sub-project.
 */
namespace SyraLix.Shared.Models.SubProjectCapacities;

public sealed class SubProjectCapacityUpdateCommand : BaseModel, IRequest<SubProjectCapacityModel>
{
    public decimal HoursPerDay { get; init; }
    public decimal PricePerHour { get; init; }

    public DateTime? StartDate { get; init; }
    public DateTime? EndDate { get; init; }

    public long ActivityId { get; init; }
    public string UserId { get; init; }

    public long SubProjectId { get; init; }
}
