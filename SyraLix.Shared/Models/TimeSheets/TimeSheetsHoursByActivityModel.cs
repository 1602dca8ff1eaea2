namespace SyraLix.Shared.Models.TimeSheets;

/// <summary>
/// Rows are identified by ActivityName alone, which may be null. There is no ActivityId.
/// </summary>
public sealed class TimeSheetsHoursByActivityModel
{
    /// <summary>
    /// Наименование активности
    /// </summary>
    public string? ActivityName { get; set; }

    /// <summary>
    /// Всего часов
    /// </summary>
    public decimal TotalHours { get; set; }
}
