/*
 * Delete request identified by the inherited id, answered with a long.
 */
namespace SyraLix.Shared.Models.CashFlowActivities;

public sealed class CashFlowActivityDeleteCommand : BaseModel, IRequest<long>;
