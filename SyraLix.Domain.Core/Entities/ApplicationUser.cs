/*
 * Identity user extended with optional name, birth date and position fields, plus navigations to
 * the records tied to that person: role links, time sheets and their logs, team memberships and
 * capacity entries.
 */
using Microsoft.AspNetCore.Identity;

namespace SyraLix.Domain.Core.Entities;

public class ApplicationUser : IdentityUser
{
    public string? LastName { get; set; }

    public string? FirstName { get; set; }

    public string? MidName { get; set; }

    public DateTime? DateOfBirth { get; set; }

    public string? Position { get; set; }

    public ICollection<ApplicationUserRole> UserRoles { get; set; } = new List<ApplicationUserRole>();

    public ICollection<TimeSheet> TimeSheets { get; set; } = new List<TimeSheet>();

    public ICollection<TimeSheetLog> TimeSheetLogs { get; set; } = new List<TimeSheetLog>();

    /// <summary>
    /// Team membership is exposed twice: here as teams directly, and in ProjectTeamUsers as
    /// explicit join rows.
    /// </summary>
    public ICollection<ProjectTeam> ProjectTeams { get; set; } = new List<ProjectTeam>();

    public ICollection<ProjectTeamUser> ProjectTeamUsers { get; set; } = new List<ProjectTeamUser>();

    public ICollection<SubProjectCapacity> SubProjectCapacities { get; set; } = new List<SubProjectCapacity>();
}
