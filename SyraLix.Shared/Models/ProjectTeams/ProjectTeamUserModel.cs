/*
 * Team member view that joins the last, first and middle names into one display name.
 */
namespace SyraLix.Shared.Models.ProjectTeams;

public sealed class ProjectTeamUserModel
{
    public long ProjectId { get; set; }
    public long ProjectTeamId { get; init; }

    public string UserId { get; set; }
    public string LastName { get; init; }
    public string FirstName { get; init; }
    public string MidName { get; init; }

    public override string ToString()
    {
        // Null parts become empty strings, and Trim removes spaces only at the ends, so last "A",
        // first null and middle "B" gives "A  B".
        return $"{LastName} {FirstName} {MidName}".Trim();
    }

    public string Name => ToString();

    public string Email { get; set; }
}
