namespace SyraLix.Shared.Models.WorkItems;

/// <summary>
/// Author is a full UserInfoModel, and AuthorId is its string id. LinkedCommentId is null when the
/// comment links to no other comment.
/// </summary>
public sealed class WorkItemCommentModel : BaseModel
{
    /// <summary>
    /// Комментарий
    /// </summary>
    public string Description { get; init; } = null!;

    /// <summary>
    /// Дата создания
    /// </summary>
    public DateTime CreatedDate { get; init; }


    /// <summary>
    /// Автор
    /// </summary>
    public UserInfoModel Author { get; init; } = null!;

    /// <summary>
    /// Идентификатор автора
    /// </summary>
    public string AuthorId { get; set; } = null!;

    /// <summary>
    /// Идентификатор связанного комментария
    /// </summary>
    public long? LinkedCommentId { get; set; }

    /// <summary>
    /// Идентификатор рабочего элемента
    /// </summary>
    public long WorkItemId { get; set; }
}
