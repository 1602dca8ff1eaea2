using MediatR;

namespace SyraLix.Shared.Models.WorkItems;

/// <summary>
/// Both ids are nullable strings, so a change from no assignee or to no assignee can be expressed.
/// </summary>
public sealed class WorkItemChangeAssignedUserCommand : IRequest<WorkItemModel>
{
    /// <summary>
    /// Идентификатор рабочего элемента
    /// </summary>
    public long WorkItemId { get; init; }

    /// <summary>
    /// Идентификатор нового назначенного пользователя
    /// </summary>
    public string? AssignedUserId { get; init; }

    /// <summary>
    /// Идентификатор предыдущего назначенного пользователя
    /// </summary>
    public string? PreviousAssignedUserId { get; init; }
}
