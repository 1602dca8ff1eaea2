namespace SyraLix.Shared.Models.TimeSheets;

/// <summary>
/// Describes one row of an import file. TimeSheetDate stays a string, so parsing the date and
/// reporting its errors happen later. RowId is an int, the same key type as ImportResults.
/// </summary>
public sealed class TimeSheetImportModel
{
    /// <summary>
    /// Номер строки в файле
    /// </summary>
    public int RowId { get; init; }

    /// <summary>
    /// Часы
    /// </summary>
    public decimal Hours { get; init; }

    /// <summary>
    /// Пользователь
    /// </summary>
    public string UserEmail { get; init; } = null!;

    /// <summary>
    /// Описание
    /// </summary>
    public string? Description { get; init; }

    /// <summary>
    /// Проект
    /// </summary>
    public string ProjectName { get; init; } = null!;

    /// <summary>
    /// Этап проекта
    /// </summary>
    public string SubProjectName { get; init; } = null!;

    /// <summary>
    /// Активность
    /// </summary>
    public string ActivityName { get; init; } = null!;

    /// <summary>
    /// Дата
    /// </summary>
    public string TimeSheetDate { get; init; } = null!;
}
