/*
 * A MediatR request by string Id whose handler returns a UserEditModel.
 */
using MediatR;

namespace SyraLix.Shared.Models.Users;

public sealed class UserGetByIdQuery : IRequest<UserEditModel>
{
    /// <summary>
    /// Идентификатор
    /// </summary>
    public string Id { get; set; } = null!;
}
