namespace SyraLix.Shared.Models.WorkItems;

public class WorkItemTagModel : BaseModel
{
    /// <summary>
    /// This is the upper length for Tag text; a tag of 257 characters exceeds it.
    /// </summary>
    public const int TagMaxLength = 256;

    /// <summary>
    /// Тег
    /// </summary>
    public string Tag { get; init; } = null!;


    /// <summary>
    /// Идентификатор рабочего элемента
    /// </summary>
    public long WorkItemId { get; set; }
}
