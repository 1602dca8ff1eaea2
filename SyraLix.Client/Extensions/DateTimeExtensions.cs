using System.Globalization;

namespace Extensions;

public static class DateTimeExtensions
{
    /// <summary>
    /// Дни месяца с кратким названием дня недели.
    /// </summary>
    public static IEnumerable<(int DayNumber, string DayOfWeek, int Year, int Month)> DaysOfMonth(int year, int month)
    {
        // DaysInMonth throws for a month outside 1..12. February of a leap year gives 29 entries.
        // Day names follow the culture that is current at the time of the call.
        return Enumerable.Range(1, DateTime.DaysInMonth(year, month))
            .Select(day => (day, CultureInfo.CurrentCulture.DateTimeFormat.GetShortestDayName(new DateTime(year, month, day).DayOfWeek), year, month))
            .ToList();
    }

    /// <summary>
    /// Месяцы от начала периода до его конца (не включая месяц конца).
    /// </summary>
    public static IEnumerable<(string monthName, int monthInt, int yearOfMonth)> MonthsBetween(this DateTime from, DateTime to)
    {
        var result = new List<(string, int, int)>();
        // Starts at the first of from's month. From the 15th of January to the 1st of March gives
        // January and February. With to on the 10th of March, March is included as well.
        for (var month = new DateTime(from.Year, from.Month, 1); month < to; month = month.AddMonths(1))
        {
            result.Add((month.ToString("MMMM", CultureInfo.CurrentCulture), month.Month, month.Year));
        }

        return result;
    }

    /// <summary>
    /// Строки "ключ: значение", по одной на строку.
    /// </summary>
    public static string ToDebugString(this Dictionary<int, string> dictionary)
    {
        // An empty dictionary gives an empty string.
        return string.Join(Environment.NewLine, dictionary.Select(kv => $"{kv.Key}: {kv.Value}"));
    }
}
