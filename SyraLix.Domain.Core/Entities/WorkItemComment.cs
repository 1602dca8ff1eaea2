/*
 * Comment on one work item with an optional author; LinkedCommentId stores another id with no
 * navigation attached.
 */
namespace SyraLix.Domain.Core.Entities;

public class WorkItemComment
{
    public long Id { get; set; }

    public string Description { get; set; } = null!;

    public DateTime CreatedDate { get; set; }

    public string? AuthorId { get; set; }

    public ApplicationUser? Author { get; set; }

    public long WorkItemId { get; set; }

    public WorkItem WorkItem { get; set; } = null!;

    public long? LinkedCommentId { get; set; }
}
