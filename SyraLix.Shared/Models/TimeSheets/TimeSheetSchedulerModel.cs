namespace SyraLix.Shared.Models.TimeSheets;

/// <summary>
/// Text holds the description. This model has no Id and no project link.
/// </summary>
public sealed class TimeSheetSchedulerModel
{
    /// <summary>
    /// Дата
    /// </summary>
    public DateTime TimeSheetDate { get; set; }

    /// <summary>
    /// Часы
    /// </summary>
    public decimal Hours { get; set; }

    /// <summary>
    /// Описание
    /// </summary>
    public string? Text { get; set; }
}
