/*
 * Holds a user's Id, email and role names, and all three must be set when the object is created.
 */
namespace SyraLix.Shared;

public class UserInfo
{
    public required string UserId { get; set; }
    public required string Email { get; set; }
    public required List<string> Roles { get; set; }
}
