namespace SyraLix.Shared.Models.MainScreenLink;

/// <summary>
/// Ссылка на главной странице.
/// </summary>
public class MainScreenLinkModel : BaseModel
{
    public string Title { get; set; } = null!;

    public string? Description { get; set; }

    public string LinkUrl { get; set; } = null!;

    /// <summary>
    /// Картинка (base64)
    /// </summary>
    public string ImageContent { get; set; } = null!;

    /// <summary>
    /// Sort key for display: readers request $orderby=Order asc.
    /// </summary>
    public int Order { get; set; }
}
