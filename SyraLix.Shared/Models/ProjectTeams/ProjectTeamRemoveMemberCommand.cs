/*
 * Request naming a team ID and a user ID, returning a ProjectTeamUserModel.
 */
namespace SyraLix.Shared.Models.ProjectTeams;

public sealed class ProjectTeamRemoveMemberCommand : IRequest<ProjectTeamUserModel>
{
    public long ProjectTeamId { get; init; }

    public string UserId { get; init; }
}
