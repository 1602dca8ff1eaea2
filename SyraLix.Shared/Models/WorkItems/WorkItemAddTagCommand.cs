using MediatR;

namespace SyraLix.Shared.Models.WorkItems;

/// <summary>
/// The reply type, WorkItemTagModel, declares TagMaxLength = 256 for its Tag.
/// </summary>
public sealed class WorkItemAddTagCommand : IRequest<WorkItemTagModel>
{
    /// <summary>
    /// Тег
    /// </summary>
    public string Tag { get; init; } = null!;

    /// <summary>
    /// Идентификатор рабочего элемента
    /// </summary>
    public long WorkItemId { get; init; }
}
