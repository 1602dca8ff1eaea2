namespace SyraLix.Shared.Models.WorkItems;

/// <summary>
/// A board view of a work item. Only Status, AssignedUserId and RemainingWork have setters; every
/// other field is init-only. AssignedUser and AssignedUserId are stored separately, so setting
/// AssignedUserId leaves AssignedUser as it was.
/// </summary>
public sealed class WorkItemForBoardModel : BaseModel
{
    /// <summary>
    /// Наименование
    /// </summary>
    public string Name { get; init; } = null!;


    /// <summary>
    /// Статус
    /// </summary>
    public int Status { get; set; }

    /// <summary>
    /// Тип
    /// </summary>
    public int ItemType { get; init; }

    /// <summary>
    /// Приоритет
    /// </summary>
    public int? Priority { get; init; }

    /// <summary>
    /// Ответственный
    /// </summary>
    public UserInfoModel? AssignedUser { get; init; }

    /// <summary>
    /// Идентификатор ответственного
    /// </summary>
    public string? AssignedUserId { get; set; }

    /// <summary>
    /// Первоначальная оценка
    /// </summary>
    public decimal? OriginalEstimate { get; init; }

    /// <summary>
    /// Осталось
    /// </summary>
    public decimal? RemainingWork { get; set; }

    /// <summary>
    /// Завершено
    /// </summary>
    public decimal? CompletedWork { get; init; }

    /// <summary>
    /// Порядковый номер
    /// </summary>
    public long? OrderNumber { get; init; }
}
