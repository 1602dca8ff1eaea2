namespace SyraLix.Domain.Core.Enums;

/// <summary>
/// Тип рабочего элемента: значения совпадают с SyraLix.Shared.Models.WorkItems.WorkItemType.
/// </summary>
public enum WorkItemType
{
    Bug = 0,
    Epic,
    Feature,
    Requirement,
    Task,
    ChangeRequest
}
