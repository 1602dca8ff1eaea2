namespace SyraLix.Shared.Models.TimeSheets;

/// <summary>
/// Ids from outside systems are kept as strings here, unlike the long ids of local models.
/// </summary>
public class ExternalTaskModel
{
    /// <summary>
    /// Id задачи
    /// </summary>
    public string TaskId { get; init; } = null!;

    /// <summary>
    /// Наименование задачи
    /// </summary>
    public string TaskTitle { get; init; } = null!;

    /// <summary>
    /// Ссылка на задачу
    /// </summary>
    public string TaskLink { get; init; } = null!;
}
