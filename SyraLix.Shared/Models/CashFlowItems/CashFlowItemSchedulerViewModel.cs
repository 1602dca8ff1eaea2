namespace SyraLix.Shared.Models.CashFlowItems;

/// <summary>
/// Запись календаря ДДС: сумма дня с подписью.
/// </summary>
public class CashFlowItemSchedulerViewModel
{
    /// <summary>
    /// One calendar entry: the day, its amount and a display Text.
    /// </summary>
    public decimal Amount { get; set; }

    public DateTime PaymentDate { get; set; }

    public string Text { get; set; } = null!;
}
