namespace SyraLix.Shared.Models.MainScreenLink;

/// <summary>
/// Update request for the link with the inherited id. It carries the same title, URL, image and
/// order fields as creation.
/// </summary>
public sealed class MainScreenLinkUpdateCommand : BaseModel, IRequest<MainScreenLinkModel>
{
    public string Title { get; set; } = null!;

    public string? Description { get; set; }

    public string LinkUrl { get; set; } = null!;

    public string ImageContent { get; set; } = null!;

    public int Order { get; set; }
}
