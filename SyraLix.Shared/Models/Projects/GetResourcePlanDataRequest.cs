/*
 * Paged resource plan request for one year and month, filtered by user and project IDs.
 */
namespace SyraLix.Shared.Models.Projects;

public sealed class GetResourcePlanDataRequest : IRequest<GetResourcePlanDataResponse>
{
    public int Year { get; init; }

    public int Month { get; init; }

    /// <summary>
    /// Starts as null, whereas ProjectIds starts as an empty list.
    /// </summary>
    public List<string> UserIds { get; set; }

    public List<long> ProjectIds { get; set; } = new();

    public int Top { get; init; }

    public int Skip { get; init; }
}
