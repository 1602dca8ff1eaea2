using MediatR;

namespace SyraLix.Shared.Models.WorkItems;

/// <summary>
/// The reply is a WorkItemCommentModel, whose text field is named Description.
/// </summary>
public sealed class WorkItemAddCommentCommand : IRequest<WorkItemCommentModel>
{
    /// <summary>
    /// Идентификатор рабочего элемента
    /// </summary>
    public long WorkItemId { get; init; }

    /// <summary>
    /// Комментарий
    /// </summary>
    public string Comment { get; init; } = null!;
}
