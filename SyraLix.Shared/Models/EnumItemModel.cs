/*
 * Pairs an int Id with an optional name, without deriving from BaseModel.
 */
namespace SyraLix.Shared.Models;

public sealed class EnumItemModel
{
    public int Id { get; set; }

    public string? Name { get; set; }
}
