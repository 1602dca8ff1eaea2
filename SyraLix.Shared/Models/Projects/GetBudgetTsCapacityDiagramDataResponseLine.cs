/*
 * One row keyed by sub-project ID and name, with its own budget, its capacity budget and its
 * timesheet budget as decimals.
 */
namespace SyraLix.Shared.Models.Projects;

public sealed class GetBudgetTsCapacityDiagramDataResponseLine
{
    public long SubProjectId { get; set; }
    public string SubProjectName { get; set; }
    public decimal SubProjectBudget { get; set; }
    public decimal CapacityBudget { get; set; }
    public decimal TimeSheetsBudget { get; set; }
}
