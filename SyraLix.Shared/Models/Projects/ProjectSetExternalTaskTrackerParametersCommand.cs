/*
 * Sets a project's external task tracker: the tracker ID, API URL, username and password. The
 * declared result is ProjectModel.
 */
namespace SyraLix.Shared.Models.Projects;

public sealed class ProjectSetExternalTaskTrackerParametersCommand : IRequest<ProjectModel>
{
    public long Id { get; init; }

    /// <summary>
    /// Nullable, so a request can leave the tracker unset.
    /// </summary>
    public int? ExternalTaskTrackerId { get; init; }

    public string ExternalTaskTrackerApiUrl { get; init; }

    public string ExternalTaskTrackerApiUsername { get; init; }

    public string ExternalTaskTrackerApiPassword { get; init; }
}
