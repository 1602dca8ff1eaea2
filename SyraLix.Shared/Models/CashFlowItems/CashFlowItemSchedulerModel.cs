namespace SyraLix.Shared.Models.CashFlowItems;

/// <summary>
/// Итоги дня: остаток на начало, приходы, расходы и остаток на конец.
/// </summary>
public class CashFlowItemSchedulerModel
{
    public DateTime PaymentDate { get; set; }

    /// <summary>
    /// DayBeginAmount is the opening balance, with day totals beside it.
    /// </summary>
    public decimal Amount { get; set; }

    public decimal IncomeAmount { get; set; }

    public decimal OutcomeAmount { get; set; }

    public decimal DayBeginAmount { get; set; }
}
