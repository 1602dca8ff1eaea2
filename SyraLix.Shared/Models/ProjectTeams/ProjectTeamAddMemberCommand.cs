/*
 * Request pairing a team ID with a user ID, returning a ProjectTeamUserModel.
 */
namespace SyraLix.Shared.Models.ProjectTeams;

public sealed class ProjectTeamAddMemberCommand : IRequest<ProjectTeamUserModel>
{
    public long ProjectTeamId { get; init; }

    public string UserId { get; init; }
}
