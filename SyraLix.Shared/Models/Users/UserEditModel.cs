using MediatR;

namespace SyraLix.Shared.Models.Users;

/// <summary>
/// Roles may be null here but not in UserCreateModel, while the three name parts are non-null,
/// which is the reverse of creation. UserGetByIdQuery returns this type.
/// </summary>
public sealed class UserEditModel : IRequest<UserModel>
{
    /// <summary>
    /// Идентификатор
    /// </summary>
    public string Id { get; init; } = null!;

    /// <summary>
    /// Email (логин)
    /// </summary>
    public string UserName { get; set; } = null!;

    /// <summary>
    /// Роли
    /// </summary>
    public List<string>? Roles { get; init; }

    /// <summary>
    /// Фамилия
    /// </summary>
    public string LastName { get; init; } = null!;

    /// <summary>
    /// Имя
    /// </summary>
    public string FirstName { get; init; } = null!;

    /// <summary>
    /// Отчество
    /// </summary>
    public string MidName { get; init; } = null!;

    /// <summary>
    /// Дата рождения
    /// </summary>
    public DateTime? DateOfBirth { get; set; }

    /// <summary>
    /// Должность
    /// </summary>
    public string? Position { get; set; }
}
