/*
 * An activity's Id and name, tied to a sub-project by SubProjectId.
 */
namespace SyraLix.Shared.Models;

public sealed class TimeSheetActivityShortModel : BaseModel
{
    public string Name { get; set; } = null!;

    public long SubProjectId { get; set; }
}
