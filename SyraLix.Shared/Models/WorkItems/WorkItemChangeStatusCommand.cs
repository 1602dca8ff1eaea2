using MediatR;

namespace SyraLix.Shared.Models.WorkItems;

/// <summary>
/// OldStatus travels with NewStatus, so the request carries both ends of the change.
/// </summary>
public sealed class WorkItemChangeStatusCommand : IRequest<WorkItemModel>
{
    /// <summary>
    /// Идентификатор рабочего элемента
    /// </summary>
    public long WorkItemId { get; init; }

    /// <summary>
    /// Старый статус
    /// </summary>
    public int OldStatus { get; init; }

    /// <summary>
    /// Новый статус
    /// </summary>
    public int NewStatus { get; init; }
}
