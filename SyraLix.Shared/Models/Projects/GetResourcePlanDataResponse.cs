/*
 * Resource plan result with a Count value alongside the Data lines.
 */
namespace SyraLix.Shared.Models.Projects;

public sealed class GetResourcePlanDataResponse
{
    public int Count { get; init; }

    public List<ResourcePlanDataLine> Data { get; init; }
}
