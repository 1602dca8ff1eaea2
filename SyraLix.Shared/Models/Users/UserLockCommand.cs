/*
 * A MediatR request naming a user by Id; its handler returns a bool.
 */
using MediatR;

namespace SyraLix.Shared.Models.Users;

public sealed class UserLockCommand : IRequest<bool>
{
    /// <summary>
    /// Идентификатор
    /// </summary>
    public string Id { get; set; } = null!;
}
