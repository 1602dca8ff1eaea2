/*
 * Update request for the activity with the inherited id, answered with an ActivityModel.
 */
namespace SyraLix.Shared.Models.Activities;

public sealed class ActivityUpdateCommand : BaseModel, IRequest<ActivityModel>
{
    public string Name { get; set; } = null!;

    public string? Description { get; set; }

    public long SubProjectId { get; set; }
}
