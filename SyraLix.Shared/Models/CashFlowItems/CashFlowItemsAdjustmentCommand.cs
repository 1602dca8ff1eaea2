namespace SyraLix.Shared.Models.CashFlowItems;

/// <summary>
/// Установить остаток организации на дату.
/// </summary>
public sealed class CashFlowItemsAdjustmentCommand : IRequest<CashFlowItemModel>
{
    public DateTime AdjustmentDate { get; set; }

    public long OrganizationId { get; set; }

    /// <summary>
    /// The created item's amount is NewBalance minus the organization's balance before
    /// AdjustmentDate.
    /// </summary>
    public decimal NewBalance { get; set; }
}
