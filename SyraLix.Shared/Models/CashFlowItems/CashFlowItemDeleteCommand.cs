namespace SyraLix.Shared.Models.CashFlowItems;

/// <summary>
/// Delete request identified by the inherited id, answered with a long.
/// </summary>
public sealed class CashFlowItemDeleteCommand : BaseModel, IRequest<long>;
