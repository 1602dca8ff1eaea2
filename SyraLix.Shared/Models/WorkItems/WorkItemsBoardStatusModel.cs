namespace SyraLix.Shared.Models.WorkItems;

/// <summary>
/// OrderNumber is an int here, unlike the long? OrderNumber on work items. BoardId links the status
/// to its board.
/// </summary>
public class WorkItemsBoardStatusModel : BaseModel
{
    public const int NameMaxLength = 128;

    /// <summary>
    /// Наименование
    /// </summary>
    public string Name { get; set; } = null!;

    /// <summary>
    /// Порядковый номер
    /// </summary>
    public int OrderNumber { get; set; }

    /// <summary>
    /// Идентификатор доски
    /// </summary>
    public long BoardId { get; set; }
}
