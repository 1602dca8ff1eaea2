/*
 * Holds the list of per-sub-project lines for this diagram.
 */
namespace SyraLix.Shared.Models.Projects;

public sealed class GetTsCapacityDiagramDataResponse
{
    public List<GetTsCapacityDiagramDataResponseLine> Data { get; set; }
}
