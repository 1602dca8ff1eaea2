namespace SyraLix.Shared.Models.BusinessCalendarItems;

/// <summary>
/// Дни календаря не создаются по одному: их создает генерация года.
/// </summary>
public sealed class BusinessCalendarItemCreateCommand;
