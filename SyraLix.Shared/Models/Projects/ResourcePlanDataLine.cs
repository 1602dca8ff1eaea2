/*
 * One user's resource plan row, holding that user's capacity entries.
 */
namespace SyraLix.Shared.Models.Projects;

public sealed class ResourcePlanDataLine
{
    public string UserId { get; init; }
    public string UserName { get; init; }

    public List<ResourcePlanDataLineCapacity> Capacities { get; set; }
}
