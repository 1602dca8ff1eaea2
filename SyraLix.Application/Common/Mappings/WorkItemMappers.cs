/*
 * Maps work items, their comments and their tags to models, and applies the light create, light
 * update and full update commands to an entity. The work item expression pulls in parent, project,
 * author, assignee and activity names, the tag list, and whether children exist, so it serves both
 * list projection and single-item mapping.
 */
using System.Linq.Expressions;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.WorkItems;

namespace SyraLix.Application.Common.Mappings;

public static class WorkItemMappers
{
    /// <summary>
    /// Tags fall back to an empty list and are never null. HasChildren is false when the children
    /// collection is null or empty.
    /// </summary>
    public static readonly Expression<Func<WorkItem, WorkItemModel>> MapToModelExpr = entity => new WorkItemModel
    {
        Id = entity.Id,
        Name = entity.Name,
        Description = entity.Description,
        Status = entity.Status,
        ItemType = entity.ItemType,
        ValueArea = entity.ValueArea,
        ActivityId = entity.ActivityId,
        ActivityName = entity.Activity == null ? null : entity.Activity.Name,
        Priority = entity.Priority,
        CreatedDate = entity.CreatedDate,
        AuthorId = entity.AuthorId,
        AuthorName = entity.Author == null ? null : (entity.Author.LastName + " " + entity.Author.FirstName + " " + entity.Author.MidName).Trim(),
        AssignedUserId = entity.AssignedUserId,
        AssignedUserName = entity.AssignedUser == null ? null : (entity.AssignedUser.LastName + " " + entity.AssignedUser.FirstName + " " + entity.AssignedUser.MidName).Trim(),
        UpdatedDate = entity.UpdatedDate,
        StartDate = entity.StartDate,
        TargetDate = entity.TargetDate,
        DeadlineDate = entity.DeadlineDate,
        OriginalEstimate = entity.OriginalEstimate,
        RemainingWork = entity.RemainingWork,
        CompletedWork = entity.CompletedWork,
        OrderNumber = entity.OrderNumber,
        ParentId = entity.ParentId,
        ParentName = entity.Parent == null ? null : entity.Parent.Name,
        ProjectId = entity.ProjectId,
        ProjectName = entity.Project == null ? null : entity.Project.Name,
        SprintId = entity.SprintId,
        BoardId = entity.BoardId,
        Tags = entity.Tags == null ? new List<WorkItemTagModel>() : entity.Tags.Select(t => new WorkItemTagModel { Id = t.Id, Tag = t.Tag, WorkItemId = t.WorkItemId }).ToList(),
        HasChildren = entity.Children != null && entity.Children.Any()
    };

    /// <summary>
    /// Compiles the expression on each call. Tags and HasChildren then read the entity's
    /// collections, which give an empty list and false when they are null.
    /// </summary>
    public static WorkItemModel MapToModel(WorkItem entity) => MapToModelExpr.Compile()(entity);

    /// <summary>
    /// Light create sets only name, type and project; every other field keeps the entity's
    /// defaults.
    /// </summary>
    public static void Map(WorkItemLightCreateCommand command, WorkItem entity)
    {
        entity.Name = command.Name;
        entity.ItemType = command.ItemType;
        entity.ProjectId = command.ProjectId;
    }

    /// <summary>
    /// ProjectId is not written, so a light update never moves the item to another project.
    /// </summary>
    public static void Map(WorkItemLightUpdateCommand command, WorkItem entity)
    {
        entity.Name = command.Name;
        entity.ItemType = command.ItemType;
    }

    /// <summary>
    /// The full update leaves ProjectId, BoardId, AuthorId, CreatedDate, UpdatedDate, OrderNumber
    /// and Tags untouched. ParentId and SprintId are overwritten with whatever the command holds.
    /// </summary>
    public static void Map(WorkItemUpdateCommand command, WorkItem entity)
    {
        entity.Name = command.Name;
        entity.Description = command.Description;
        entity.Status = command.Status;
        entity.ItemType = command.ItemType;
        entity.ValueArea = command.ValueArea;
        entity.ActivityId = command.ActivityId;
        entity.Priority = command.Priority;
        entity.AssignedUserId = command.AssignedUserId;
        entity.StartDate = command.StartDate;
        entity.TargetDate = command.TargetDate;
        entity.DeadlineDate = command.DeadlineDate;
        entity.OriginalEstimate = command.OriginalEstimate;
        entity.RemainingWork = command.RemainingWork;
        entity.CompletedWork = command.CompletedWork;
        entity.ParentId = command.ParentId;
        entity.SprintId = command.SprintId;
    }

    /// <summary>
    /// Author becomes a nested user model holding the id and name parts, or null when the author is
    /// not loaded.
    /// </summary>
    public static readonly Expression<Func<WorkItemComment, WorkItemCommentModel>> CommentToModelExpr = entity => new WorkItemCommentModel
    {
        Id = entity.Id,
        Description = entity.Description,
        CreatedDate = entity.CreatedDate,
        AuthorId = entity.AuthorId,
        Author = entity.Author == null ? null : new UserInfoModel { Id = entity.Author.Id, LastName = entity.Author.LastName, FirstName = entity.Author.FirstName, MidName = entity.Author.MidName },
        LinkedCommentId = entity.LinkedCommentId,
        WorkItemId = entity.WorkItemId
    };

    public static WorkItemCommentModel MapToModel(this WorkItemComment entity) => CommentToModelExpr.Compile()(entity);

    /// <summary>
    /// Built directly rather than through a compiled expression; the same shape is used inline for
    /// tags in the work item expression.
    /// </summary>
    public static WorkItemTagModel MapToModel(this WorkItemTag entity) => new()
    {
        Id = entity.Id,
        Tag = entity.Tag,
        WorkItemId = entity.WorkItemId
    };
}
