namespace SyraLix.Shared.Models.Projects;

/// <summary>
/// Команда обновления проекта.
/// </summary>
public sealed class ProjectUpdateCommand : BaseModel, IRequest<ProjectModel>
{
    /// <summary>
    /// Наименование проекта.
    /// </summary>
    public string Name { get; init; }

    /// <summary>
    /// Описание проекта.
    /// </summary>
    public string Description { get; init; }

    /// <summary>
    /// Идентификатор согласующего проект.
    /// </summary>
    public string ApproverId { get; init; }

    /// <summary>
    /// Идентификатор заказчика проекта.
    /// </summary>
    public long? CustomerId { get; init; }
}
