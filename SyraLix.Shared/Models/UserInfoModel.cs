/*
 * Holds a user's Id and name parts. Name and ToString join the last, first and middle names with
 * spaces and trim the ends.
 */
namespace SyraLix.Shared.Models;

public sealed class UserInfoModel
{
    public string Id { get; set; } = null!;

    public string LastName { get; init; } = null!;

    public string FirstName { get; init; } = null!;

    public string MidName { get; init; } = null!;

    public string Name => ToString();

    public override string ToString()
    {
        return $"{LastName} {FirstName} {MidName}".Trim();
    }
}
