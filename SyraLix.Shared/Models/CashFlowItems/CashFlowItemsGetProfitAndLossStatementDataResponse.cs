namespace SyraLix.Shared.Models.CashFlowItems;

/// <summary>
/// Balances holds one month-end entry per month, twelve in all. Each Data row carries IsIncome.
/// </summary>
public class CashFlowItemsGetProfitAndLossStatementDataResponse
{
    /// <summary>
    /// Остатки на конец месяцев
    /// </summary>
    public List<CashFlowItemProfitAndLossStatementAmountByMonthModel> Balances { get; set; } = [];

    /// <summary>
    /// Приходы и расходы по месяцам
    /// </summary>
    public List<CashFlowItemProfitAndLossStatementIncomeByMonthModel> Data { get; set; } = [];
}
