/*
 * A MediatR request naming a user by an init-only Id; its handler returns a bool.
 */
using MediatR;

namespace SyraLix.Shared.Models.Users;

public sealed class UserUnlockCommand : IRequest<bool>
{
    /// <summary>
    /// Идентификатор
    /// </summary>
    public string Id { get; init; } = null!;
}
