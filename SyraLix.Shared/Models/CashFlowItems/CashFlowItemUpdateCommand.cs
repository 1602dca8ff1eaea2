/*
 * Update request for the record with the inherited id. It carries the same fields as creation,
 * including the int Status and the optional project and sub-project links.
 */
namespace SyraLix.Shared.Models.CashFlowItems;

public sealed class CashFlowItemUpdateCommand : BaseModel, IRequest<CashFlowItemModel>
{
    public string Name { get; set; } = null!;

    public decimal Amount { get; set; }

    public DateTime PaymentDate { get; set; }

    public int Priority { get; set; }

    public int Status { get; set; }

    public long OrganizationId { get; set; }

    public long? ProjectId { get; set; }

    public long? SubProjectId { get; set; }

    public long CashFlowActivityId { get; set; }
}
