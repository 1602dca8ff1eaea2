/*
 * Date range for daily cash-flow totals. Unlike the other cash-flow requests, OrganizationIds here
 * is nullable.
 */
namespace SyraLix.Shared.Models.CashFlowItems;

public sealed class CashFlowItemSchedulerRequest : IRequest<List<CashFlowItemSchedulerModel>>
{
    public DateTime StartDate { get; set; }

    public DateTime EndDate { get; set; }

    public List<long>? OrganizationIds { get; set; }
}
