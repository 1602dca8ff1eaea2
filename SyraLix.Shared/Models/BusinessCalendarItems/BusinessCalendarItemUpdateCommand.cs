namespace SyraLix.Shared.Models.BusinessCalendarItems;

/// <summary>
/// Изменение часов дня: день определяется годом, месяцем и числом.
/// </summary>
public sealed class BusinessCalendarItemUpdateCommand : IRequest<BusinessCalendarItemModel>
{
    /// <summary>
    /// Carries no BaseModel Id; Hours is the only value that changes.
    /// </summary>
    public int Year { get; set; }

    public int Month { get; set; }

    public int Day { get; set; }

    public decimal Hours { get; set; }
}
