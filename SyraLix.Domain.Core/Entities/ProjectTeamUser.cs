/*
 * Join row linking a team to a user by their two keys; it has no Id of its own.
 */
namespace SyraLix.Domain.Core.Entities;

public class ProjectTeamUser
{
    public long ProjectTeamId { get; set; }

    public ProjectTeam ProjectTeam { get; set; } = null!;

    public string UserId { get; set; } = null!;

    public ApplicationUser User { get; set; } = null!;
}
