/*
 * A keyed entry with a display name; its Id comes from BaseModel.
 */
namespace SyraLix.Shared.Models;

public sealed class DictionaryItemModel : BaseModel
{
    public string Name { get; set; } = null!;
}
