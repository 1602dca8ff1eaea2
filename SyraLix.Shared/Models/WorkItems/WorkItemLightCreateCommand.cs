using MediatR;

namespace SyraLix.Shared.Models.WorkItems;

/// <summary>
/// A minimal create that takes only the name, the int type and the project. The reply is a full
/// WorkItemModel.
/// </summary>
public sealed class WorkItemLightCreateCommand : IRequest<WorkItemModel>
{
    /// <summary>
    /// Наименование
    /// </summary>
    public string Name { get; init; } = null!;

    /// <summary>
    /// Тип
    /// </summary>
    public int ItemType { get; init; }

    /// <summary>
    /// Идентификатор проекта
    /// </summary>
    public long ProjectId { get; init; }
}
