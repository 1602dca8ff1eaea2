/*
 * Request for a project's timesheet and capacity diagram data, keyed by project ID.
 */
namespace SyraLix.Shared.Models.Projects;

public sealed class GetTsCapacityDiagramDataRequest : IRequest<GetTsCapacityDiagramDataResponse>
{
    public long ProjectId { get; set; }
}
