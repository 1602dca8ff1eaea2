/*
 * Describes a role by its string Id and Name, with constants for its display titles and for the
 * plain and OData service route segments.
 */
namespace SyraLix.Shared.Models.Users;

public sealed class RoleModel
{
    public const string ObjectTitle = "Роль";

    public const string ObjectsTitle = "Роли";

    public const string ObjectServiceRoute = "Roles";

    public const string ObjectODataServiceRoute = "RolesOdata";

    /// <summary>
    /// Идентификатор
    /// </summary>
    public string Id { get; set; } = null!;

    /// <summary>
    /// Роль
    /// </summary>
    public string Name { get; set; } = null!;
}
