using MediatR;

namespace SyraLix.Shared.Models.TimeSheets;

/// <summary>
/// Month and Year are separate ints rather than a DateTime, so no day or time of day is involved.
/// </summary>
public sealed class TimeSheetGetProgressInMonthQuery : IRequest<TimeSheetGetProgressInMonthResponse>
{
    /// <summary>
    /// Месяц
    /// </summary>
    public int Month { get; init; }

    /// <summary>
    /// Год
    /// </summary>
    public int Year { get; init; }

    /// <summary>
    /// Пользователь
    /// </summary>
    public string UserId { get; init; } = null!;
}
