/*
 * One time entry by an author: hours on a date against a project, subproject and activity, with an
 * integer status and an optional external task id and link.
 */
namespace SyraLix.Domain.Core.Entities;

public class TimeSheet
{
    public long Id { get; set; }

    public DateTime CreatedDate { get; set; }

    public DateTime TimeSheetDate { get; set; }

    public string AuthorId { get; set; } = null!;

    public ApplicationUser Author { get; set; } = null!;

    /// <summary>
    /// Project, subproject and activity are stored as three separate keys; nothing here checks that
    /// they belong together.
    /// </summary>
    public long ProjectId { get; set; }

    public Project Project { get; set; } = null!;

    public long SubProjectId { get; set; }

    public SubProject SubProject { get; set; } = null!;

    public long ActivityId { get; set; }

    public TimeSheetActivity Activity { get; set; } = null!;

    public string? Description { get; set; }

    public int Status { get; set; }

    public decimal Hours { get; set; }

    public string? ExternalTaskId { get; set; }

    public string? ExternalTaskUrl { get; set; }
}
