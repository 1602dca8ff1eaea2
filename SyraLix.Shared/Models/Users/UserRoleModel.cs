namespace SyraLix.Shared.Models.Users;

/// <summary>
/// Links UserId to RoleId by string ids. The Role object may be null.
/// </summary>
public sealed class UserRoleModel
{
    /// <summary>
    /// Идентификатор пользователя
    /// </summary>
    public string UserId { get; set; } = null!;

    /// <summary>
    /// Идентификатор роли
    /// </summary>
    public string RoleId { get; set; } = null!;

    /// <summary>
    /// Роль
    /// </summary>
    public RoleModel? Role { get; set; }
}
