using MediatR;

namespace SyraLix.Shared.Models.Users;

/// <summary>
/// Roles starts as null, so assign a list before adding names to it. Unlike in UserEditModel,
/// Password and the name parts may be null here.
/// </summary>
public sealed class UserCreateModel : IRequest<UserModel>
{
    /// <summary>
    /// Email (логин)
    /// </summary>
    public string UserName { get; set; } = null!;

    /// <summary>
    /// Пароль
    /// </summary>
    public string? Password { get; set; }

    /// <summary>
    /// Роли
    /// </summary>
    public List<string> Roles { get; set; } = null!;

    /// <summary>
    /// Фамилия
    /// </summary>
    public string? LastName { get; set; }

    /// <summary>
    /// Имя
    /// </summary>
    public string? FirstName { get; set; }

    /// <summary>
    /// Отчество
    /// </summary>
    public string? MidName { get; set; }

    /// <summary>
    /// Дата рождения
    /// </summary>
    public DateTime? DateOfBirth { get; set; }
    
    /// <summary>
    /// Должность
    /// </summary>
    public string? Position { get; set; }
}
