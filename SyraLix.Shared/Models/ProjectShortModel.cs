/*
 * A project's Id and name, with an optional approver identifier string.
 */
namespace SyraLix.Shared.Models;

public sealed class ProjectShortModel : BaseModel
{
    public string Name { get; set; } = null!;

    public string? ApproverId { get; set; }
}
