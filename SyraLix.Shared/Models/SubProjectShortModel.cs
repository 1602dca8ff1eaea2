/*
 * A sub-project's Id and name, linked to its project by ProjectId.
 */
namespace SyraLix.Shared.Models;

public sealed class SubProjectShortModel : BaseModel
{
    public string Name { get; set; } = null!;

    public long ProjectId { get; set; }
}
