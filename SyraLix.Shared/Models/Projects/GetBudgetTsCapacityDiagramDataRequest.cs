/*
 * Request for a project's budget diagram data, keyed by project ID.
 */
namespace SyraLix.Shared.Models.Projects;

public sealed class GetBudgetTsCapacityDiagramDataRequest : IRequest<GetBudgetTsCapacityDiagramDataResponse>
{
    public long ProjectId { get; set; }
}
