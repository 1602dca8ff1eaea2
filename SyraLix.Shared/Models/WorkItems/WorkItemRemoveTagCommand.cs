using MediatR;

namespace SyraLix.Shared.Models.WorkItems;

/// <summary>
/// The tag is named by TagId and the item by WorkItemId. The reply is a long.
/// </summary>
public sealed class WorkItemRemoveTagCommand : IRequest<long>
{
    /// <summary>
    /// Идентификатор тега
    /// </summary>
    public long TagId { get; init; }

    /// <summary>
    /// Идентификатор рабочего элемента
    /// </summary>
    public long WorkItemId { get; init; }
}
