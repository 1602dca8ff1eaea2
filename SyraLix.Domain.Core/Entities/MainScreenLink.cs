/*
 * Link tile with a title, a target URL, image content held as a string and an integer position in
 * the list.
 */
namespace SyraLix.Domain.Core.Entities;

public class MainScreenLink
{
    public long Id { get; set; }

    public string Title { get; set; } = null!;

    public string? Description { get; set; }

    public string LinkUrl { get; set; } = null!;

    public string ImageContent { get; set; } = null!;

    public int Order { get; set; }
}
