/*
 * Maps main screen links to their model and copies all editable fields from create or update
 * commands.
 */
using System.Linq.Expressions;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.MainScreenLink;

namespace SyraLix.Application.Common.Mappings;

public static class MainScreenLinkMappers
{
    /// <summary>
    /// ImageContent is carried into the model as is, so each projected link includes its image
    /// data.
    /// </summary>
    public static readonly Expression<Func<MainScreenLink, MainScreenLinkModel>> MapToModelExpr = entity => new MainScreenLinkModel
    {
        Id = entity.Id,
        Title = entity.Title,
        Description = entity.Description,
        LinkUrl = entity.LinkUrl,
        ImageContent = entity.ImageContent,
        Order = entity.Order
    };

    public static MainScreenLinkModel MapToModel(MainScreenLink entity) => MapToModelExpr.Compile()(entity);

    /// <summary>
    /// Create and update write the same five fields. Order is taken from the command with no
    /// reordering of other links.
    /// </summary>
    public static void Map(MainScreenLinkCreateCommand command, MainScreenLink entity)
    {
        entity.Title = command.Title;
        entity.Description = command.Description;
        entity.LinkUrl = command.LinkUrl;
        entity.ImageContent = command.ImageContent;
        entity.Order = command.Order;
    }

    public static void Map(MainScreenLinkUpdateCommand command, MainScreenLink entity)
    {
        entity.Title = command.Title;
        entity.Description = command.Description;
        entity.LinkUrl = command.LinkUrl;
        entity.ImageContent = command.ImageContent;
        entity.Order = command.Order;
    }
}
