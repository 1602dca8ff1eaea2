namespace SyraLix.Shared.Models.TimeSheets;

/// <summary>
/// Progress compares the two totals in hours, for example 80 added hours against a total of 168.
/// </summary>
public sealed class TimeSheetGetProgressInMonthResponse
{
    /// <summary>
    /// Внесено часов
    /// </summary>
    public decimal AddedHours { get; init; }

    /// <summary>
    /// Всего часов
    /// </summary>
    public decimal TotalHours { get; init; }
}
