/*
 * Project with a required approver id, an optional customer organization, an optional logo held as
 * a string and optional settings for reaching an external task tracker; it owns subprojects, teams
 * and time sheets.
 */
namespace SyraLix.Domain.Core.Entities;

public class Project
{
    public long Id { get; set; }

    public string Name { get; set; } = null!;

    public string? Description { get; set; }

    /// <summary>
    /// The key is non-nullable while the Approver navigation is nullable, so the navigation can be
    /// unloaded even though an approver id is always set.
    /// </summary>
    public string ApproverId { get; set; } = null!;

    public ApplicationUser? Approver { get; set; }

    public string? LogoContent { get; set; }

    public int? ExternalTaskTrackerId { get; set; }

    public string? ExternalTaskTrackerApiUrl { get; set; }

    public string? ExternalTaskTrackerApiUsername { get; set; }

    public string? ExternalTaskTrackerApiPassword { get; set; }

    public long? CustomerId { get; set; }

    public Organization? Customer { get; set; }

    public ICollection<SubProject> SubProjects { get; set; } = new List<SubProject>();

    public ICollection<ProjectTeam> ProjectTeams { get; set; } = new List<ProjectTeam>();

    public ICollection<TimeSheet> TimeSheets { get; set; } = new List<TimeSheet>();
}
