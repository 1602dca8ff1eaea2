/*
 * One tag string attached to one work item; an item gets one row per tag.
 */
namespace SyraLix.Domain.Core.Entities;

public class WorkItemTag
{
    public long Id { get; set; }

    public string Tag { get; set; } = null!;

    public long WorkItemId { get; set; }

    public WorkItem WorkItem { get; set; } = null!;
}
