/*
 * A keyed tag string that is fixed once it has been initialized.
 */
namespace SyraLix.Shared.Models;

public class TagModel : BaseModel
{
    /// <summary>
    /// Тег
    /// </summary>
    public string Tag { get; init; } = null!;
}
