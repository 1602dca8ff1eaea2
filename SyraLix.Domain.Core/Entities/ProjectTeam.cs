/*
 * Named team within one project; IsDefault marks a default team, and nothing here limits a project
 * to one such team.
 */
namespace SyraLix.Domain.Core.Entities;

public class ProjectTeam
{
    public long Id { get; set; }

    public string Name { get; set; } = null!;

    public string? Description { get; set; }

    public bool IsDefault { get; set; }

    public long ProjectId { get; set; }

    public Project Project { get; set; } = null!;

    /// <summary>
    /// Membership is exposed twice: as explicit join rows and as a direct collection of users.
    /// </summary>
    public ICollection<ProjectTeamUser> ProjectTeamUsers { get; set; } = new List<ProjectTeamUser>();

    public ICollection<ApplicationUser> TeamUsers { get; set; } = new List<ApplicationUser>();
}
