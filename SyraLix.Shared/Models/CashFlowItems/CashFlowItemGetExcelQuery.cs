/*
 * Request answered with a byte array, narrowed by an end date and a list of organization ids.
 */
namespace SyraLix.Shared.Models.CashFlowItems;

public sealed class CashFlowItemGetExcelQuery : IRequest<byte[]>
{
    public DateTime EndDate { get; set; }

    public List<long> OrganizationIds { get; set; } = [];
}
