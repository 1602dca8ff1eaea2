/*
 * Query keyed by project ID that returns a list of ProjectTeamUserModel.
 */
namespace SyraLix.Shared.Models.ProjectTeams;

public sealed class GetDefaultProjectTeamUsersQuery : IRequest<List<ProjectTeamUserModel>>
{
    public long ProjectId { get; init; }
}
