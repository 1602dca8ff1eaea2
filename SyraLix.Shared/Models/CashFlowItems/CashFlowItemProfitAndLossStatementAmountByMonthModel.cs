/*
 * Amount for one month of one year in profit-and-loss statement data.
 */
namespace SyraLix.Shared.Models.CashFlowItems;

public class CashFlowItemProfitAndLossStatementAmountByMonthModel
{
    public int Year { get; set; }

    public int Month { get; set; }

    public decimal Amount { get; set; }
}
