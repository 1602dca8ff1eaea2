namespace SyraLix.Shared.Models.TimeSheets;

/// <summary>
/// Status and Author are display text, not the int status or a user id.
/// </summary>
public sealed class TimeSheetLogModel
{
    /// <summary>
    /// Дата
    /// </summary>
    public DateTime LogDate { get; set; }

    /// <summary>
    /// Статус
    /// </summary>
    public string? Status { get; set; }

    /// <summary>
    /// Автор статуса
    /// </summary>
    public string? Author { get; set; }
}
