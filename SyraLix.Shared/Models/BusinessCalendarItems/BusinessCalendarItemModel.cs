namespace SyraLix.Shared.Models.BusinessCalendarItems;

/// <summary>
/// День производственного календаря.
/// </summary>
public class BusinessCalendarItemModel : BaseModel
{
    /// <summary>
    /// The day is held as three separate ints, not as a DateTime.
    /// </summary>
    public int Year { get; set; }

    public int Month { get; set; }

    public int Day { get; set; }

    /// <summary>
    /// Рабочих часов в дне
    /// </summary>
    public decimal Hours { get; set; }
}
