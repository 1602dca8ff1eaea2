namespace SyraLix.Shared.Models.CashFlowItems;

/// <summary>
/// Строка БДР: статья, проект или запись с суммами по месяцам.
/// </summary>
public class CashFlowItemsProfitAndLossStatementLineData
{
    public long ItemId { get; set; }

    public string ItemName { get; set; } = null!;

    /// <summary>
    /// Months without amounts are left out, so the months can have gaps.
    /// </summary>
    public IEnumerable<CashFlowItemProfitAndLossStatementAmountByMonthModel> Amounts { get; set; } = [];
}
