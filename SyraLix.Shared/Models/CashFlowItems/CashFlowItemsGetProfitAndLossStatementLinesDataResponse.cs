/*
 * One page of statement lines, with a Count alongside them for paging.
 */
namespace SyraLix.Shared.Models.CashFlowItems;

public class CashFlowItemsGetProfitAndLossStatementLinesDataResponse
{
    public List<CashFlowItemsProfitAndLossStatementLineData> Data { get; set; } = [];

    public int Count { get; set; }
}
