/*
 * One sub-project row with its decimal timesheet count and capacity count side by side.
 */
namespace SyraLix.Shared.Models.Projects;

public sealed class GetTsCapacityDiagramDataResponseLine
{
    public long SubProjectId { get; set; }
    public string SubProjectName { get; set; }
    public decimal TimeSheetsCount { get; set; }

    public decimal CapacityCount { get; set; }
}
