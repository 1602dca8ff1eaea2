using MediatR;

namespace SyraLix.Shared.Models.WorkItems;

/// <summary>
/// An init-only set of WorkItemModel's editable fields, with the target chosen by the inherited Id.
/// It leaves out CreatedDate, UpdatedDate, AuthorId, OrderNumber, BoardId, Tags and every name
/// field, so this command cannot change any of them.
/// </summary>
public sealed class WorkItemUpdateCommand : BaseModel, IRequest<WorkItemModel>
{
    /// <summary>
    /// Наименование
    /// </summary>
    public string Name { get; init; } = null!;

    /// <summary>
    /// Описание
    /// </summary>
    public string? Description { get; init; }

    /// <summary>
    /// Статус
    /// </summary>
    public int Status { get; init; }

    /// <summary>
    /// Тип
    /// </summary>
    public int ItemType { get; init; }

    /// <summary>
    /// Ценность
    /// </summary>
    public int? ValueArea { get; init; }

    /// <summary>
    /// Идентификатор активности
    /// </summary>
    public long? ActivityId { get; init; }

    /// <summary>
    /// Приоритет
    /// </summary>
    public int? Priority { get; init; }

    /// <summary>
    /// Ответственный
    /// </summary>
    public string? AssignedUserId { get; init; }

    /// <summary>
    /// Дата начала
    /// </summary>
    public DateTime? StartDate { get; init; }

    /// <summary>
    /// Плановая дата завершения
    /// </summary>
    public DateTime? TargetDate { get; init; }

    /// <summary>
    /// Крайняя дата выполнения
    /// </summary>
    public DateTime? DeadlineDate { get; init; }

    /// <summary>
    /// Первоначальная оценка
    /// </summary>
    public decimal? OriginalEstimate { get; init; }

    /// <summary>
    /// Осталось
    /// </summary>
    public decimal? RemainingWork { get; init; }

    /// <summary>
    /// Завершено
    /// </summary>
    public decimal? CompletedWork { get; init; }

    /// <summary>
    /// Иденрификатор родительского
    /// </summary>
    public long? ParentId { get; init; }

    /// <summary>
    /// Идентификатор спринта
    /// </summary>
    public long? SprintId { get; init; }
}
