/*
 * Delete request that inherits BaseModel and adds nothing, with long as its result.
 */
namespace SyraLix.Shared.Models.SubProjectCapacities;

public sealed class SubProjectCapacityDeleteCommand : BaseModel, IRequest<long>
{
}
