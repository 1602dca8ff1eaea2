/*
 * Request to create a cash-flow activity. Unlike CashFlowActivityModel, it carries no IsAdjustment
 * flag.
 */
namespace SyraLix.Shared.Models.CashFlowActivities;

public sealed class CashFlowActivityCreateCommand : IRequest<CashFlowActivityModel>
{
    public string Name { get; set; } = null!;

    public string? Description { get; set; }

    public bool IsIncome { get; set; }
}
