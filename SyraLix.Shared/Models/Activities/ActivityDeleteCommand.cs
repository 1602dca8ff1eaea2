/*
 * Delete request identified by the inherited BaseModel id, answered with a long.
 */
namespace SyraLix.Shared.Models.Activities;

public sealed class ActivityDeleteCommand : BaseModel, IRequest<long>;
