using MediatR;

namespace SyraLix.Shared.Models.WorkItems;

/// <summary>
/// The target is given by WorkItemId rather than an inherited Id, unlike WorkItemDeleteCommand.
/// </summary>
public sealed class WorkItemCopyCommand : IRequest<WorkItemModel>
{
    /// <summary>
    /// Идентификатор рабочего элемента
    /// </summary>
    public long WorkItemId { get; init; }
}
