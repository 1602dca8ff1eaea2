/*
 * Named status column of one board, placed among the others by its integer OrderNumber.
 */
namespace SyraLix.Domain.Core.Entities;

public class WorkItemsBoardStatus
{
    public long Id { get; set; }

    public string Name { get; set; } = null!;

    public int OrderNumber { get; set; }

    public long BoardId { get; set; }

    public WorkItemsBoard Board { get; set; } = null!;
}
