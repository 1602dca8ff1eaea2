/*
 * Holds import results as a dictionary that maps int keys to message strings.
 */
namespace SyraLix.Shared.Models.TimeSheets;

public sealed class TimeSheetImportResponseModel
{
    /// <summary>
    /// Результат импорта
    /// </summary>
    public Dictionary<int, string> ImportResults { get; init; } = null!;
}
