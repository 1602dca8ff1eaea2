namespace SyraLix.Domain.Core.Enums;

/// <summary>
/// Статус рабочего элемента: значения совпадают с SyraLix.Shared.Models.WorkItems.WorkItemStatus.
/// </summary>
public enum WorkItemStatus
{
    New = 0,
    Active,
    Resolved,
    Closed
}
