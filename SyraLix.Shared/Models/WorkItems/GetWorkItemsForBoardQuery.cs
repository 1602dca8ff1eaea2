using MediatR;

namespace SyraLix.Shared.Models.WorkItems;

/// <summary>
/// BoardId is optional, while ProjectId and SprintId are non-nullable longs that default to 0. A
/// null WorkItemTypes and an empty list are different values.
/// </summary>
public sealed class GetWorkItemsForBoardQuery : IRequest<List<WorkItemForBoardModel>>
{
    /// <summary>
    /// Идентификатор доски
    /// </summary>
    public long? BoardId { get; init; }

    /// <summary>
    /// Идентификатор проекта
    /// </summary>
    public long ProjectId { get; init; }

    /// <summary>
    /// Идентификатор спринта
    /// </summary>
    public long SprintId { get; init; }

    /// <summary>
    /// Типы рабочих элементов для отображения на досках
    /// </summary>
    public List<int>? WorkItemTypes { get; init; }

    /// <summary>
    /// Ответственный
    /// </summary>
    public string? AssignedUserId { get; init; }

    /// <summary>
    /// Переключатель "показать мои задачи"
    /// </summary>
    public bool ShowMyTasks { get; init; }
}
