namespace SyraLix.Shared.Models.MainScreenLink;

/// <summary>
/// Delete request identified by the inherited id, answered with a long.
/// </summary>
public sealed class MainScreenLinkDeleteCommand : BaseModel, IRequest<long>;
