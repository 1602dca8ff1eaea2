/*
 * Holds the list of per-sub-project lines for the budget diagram.
 */
namespace SyraLix.Shared.Models.Projects;

public sealed class GetBudgetTsCapacityDiagramDataResponse
{
    public List<GetBudgetTsCapacityDiagramDataResponseLine> Data { get; set; }
}
