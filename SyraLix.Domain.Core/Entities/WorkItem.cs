/*
 * Task-tracking item in a project that forms a tree through its optional parent, may sit on a
 * board and link to an activity, and carries integer status, type, value area and priority,
 * several dates, and decimal original, remaining and completed work.
 */
namespace SyraLix.Domain.Core.Entities;

public class WorkItem
{
    public long Id { get; set; }

    public string Name { get; set; } = null!;

    public string? Description { get; set; }

    /// <summary>
    /// Status and ItemType are plain integers, so the property types themselves accept any number.
    /// </summary>
    public int Status { get; set; }

    public int ItemType { get; set; }

    public int? ValueArea { get; set; }

    public int? Priority { get; set; }

    public long? ActivityId { get; set; }

    public TimeSheetActivity? Activity { get; set; }

    public DateTime CreatedDate { get; set; }

    public DateTime? UpdatedDate { get; set; }

    public string? AuthorId { get; set; }

    public ApplicationUser? Author { get; set; }

    public string? AssignedUserId { get; set; }

    public ApplicationUser? AssignedUser { get; set; }

    public DateTime? StartDate { get; set; }

    public DateTime? TargetDate { get; set; }

    public DateTime? DeadlineDate { get; set; }

    public decimal? OriginalEstimate { get; set; }

    public decimal? RemainingWork { get; set; }

    public decimal? CompletedWork { get; set; }

    public long? OrderNumber { get; set; }

    public long? ParentId { get; set; }

    public WorkItem? Parent { get; set; }

    public ICollection<WorkItem> Children { get; set; } = new List<WorkItem>();

    public long ProjectId { get; set; }

    public Project Project { get; set; } = null!;

    /// <summary>
    /// SprintId has no navigation here.
    /// </summary>
    public long? SprintId { get; set; }

    public long? BoardId { get; set; }

    public WorkItemsBoard? Board { get; set; }

    public ICollection<WorkItemTag> Tags { get; set; } = new List<WorkItemTag>();

    /// <summary>
    /// Unlike Tags, Comments starts as null, so code reading it must check for null first.
    /// </summary>
    public ICollection<WorkItemComment>? Comments { get; set; }
}
