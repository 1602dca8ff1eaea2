using MediatR;

namespace SyraLix.Shared.Models.TimeSheets;

/// <summary>
/// Every filter list starts as null rather than empty, so a list that was never set is a different
/// value from an empty list.
/// </summary>
public sealed class TimeSheetGetExcelQuery : IRequest<byte[]>
{
    /// <summary>
    /// This is the download name for the byte[] workbook the query returns.
    /// </summary>
    public const string ExcelFileName = "TimeSheets.xlsx";

    /// <summary>
    /// Дата от
    /// </summary>
    public DateTime StartDate { get; set; }

    /// <summary>
    /// Дата до
    /// </summary>
    public DateTime EndDate { get; set; }

    /// <summary>
    /// Пользователи
    /// </summary>
    public IEnumerable<string> UserIds { get; set; } = null!;

    /// <summary>
    /// Проекты
    /// </summary>
    public IEnumerable<long> ProjectIds { get; set; } = null!;

    /// <summary>
    /// Этапы проекта
    /// </summary>
    public IEnumerable<long> SubProjectIds { get; set; } = null!;

    /// <summary>
    /// Активности
    /// </summary>
    public IEnumerable<long> ActivityIds { get; set; } = null!;

    /// <summary>
    /// Статусы
    /// </summary>
    public IEnumerable<int> Statuses { get; set; } = null!;
}
