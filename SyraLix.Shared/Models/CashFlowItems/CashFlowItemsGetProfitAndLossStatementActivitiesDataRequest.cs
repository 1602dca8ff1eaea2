/*
 * Paged request for statement lines per activity, starting from a year and month and split by
 * IsIncome. Skip and Top choose the page of lines, and the response carries a Count alongside
 * them.
 */
namespace SyraLix.Shared.Models.CashFlowItems;

public sealed class CashFlowItemsGetProfitAndLossStatementActivitiesDataRequest : IRequest<CashFlowItemsGetProfitAndLossStatementLinesDataResponse>
{
    public int StartYear { get; set; }

    public int StartMonth { get; set; }

    public IEnumerable<long> OrganizationIds { get; set; } = [];

    public bool IsIncome { get; set; }

    public int Skip { get; set; }

    public int Top { get; set; }
}
