/*
 * Named board of one project with its list of status columns; ProjectId has no navigation here.
 */
namespace SyraLix.Domain.Core.Entities;

public class WorkItemsBoard
{
    public long Id { get; set; }

    public string Name { get; set; } = null!;

    public long ProjectId { get; set; }

    public ICollection<WorkItemsBoardStatus> Statuses { get; set; } = new List<WorkItemsBoardStatus>();
}
