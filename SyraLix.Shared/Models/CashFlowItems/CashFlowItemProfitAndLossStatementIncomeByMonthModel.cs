/*
 * Adds to the monthly amount whether it counts as income.
 */
namespace SyraLix.Shared.Models.CashFlowItems;

public class CashFlowItemProfitAndLossStatementIncomeByMonthModel : CashFlowItemProfitAndLossStatementAmountByMonthModel
{
    public bool IsIncome { get; set; }
}
