/*
 * Request for a statement's monthly balances and income totals, starting at a given year and
 * month, for the given organizations.
 */
namespace SyraLix.Shared.Models.CashFlowItems;

public sealed class CashFlowItemsGetProfitAndLossStatementDataRequest : IRequest<CashFlowItemsGetProfitAndLossStatementDataResponse>
{
    public int StartYear { get; set; }

    public int StartMonth { get; set; }

    public List<long> OrganizationIds { get; set; } = [];
}
