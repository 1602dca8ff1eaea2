/*
 * Maps time-sheet activities to their model, including names taken through the subproject and its
 * project, and copies create or update command fields onto an entity.
 */
using System.Linq.Expressions;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.Activities;

namespace SyraLix.Application.Common.Mappings;

public static class ActivityMappers
{
    /// <summary>
    /// A missing subproject, or a subproject without a project, yields null for the names and
    /// approver instead of a null dereference.
    /// </summary>
    public static readonly Expression<Func<TimeSheetActivity, ActivityModel>> MapToModelExpr = entity => new ActivityModel
    {
        Id = entity.Id,
        Name = entity.Name,
        Description = entity.Description,
        SubProjectId = entity.SubProjectId,
        SubProjectName = entity.SubProject == null ? null : entity.SubProject.Name,
        ProjectName = entity.SubProject == null || entity.SubProject.Project == null ? null : entity.SubProject.Project.Name,
        ProjectApproverId = entity.SubProject == null || entity.SubProject.Project == null ? null : entity.SubProject.Project.ApproverId
    };

    /// <summary>
    /// Compiles the expression on each call and applies it to one entity in memory.
    /// </summary>
    public static ActivityModel MapToModel(TimeSheetActivity entity) => MapToModelExpr.Compile()(entity);

    public static void Map(ActivityCreateCommand command, TimeSheetActivity entity)
    {
        entity.Name = command.Name;
        entity.Description = command.Description;
        entity.SubProjectId = command.SubProjectId;
    }

    /// <summary>
    /// Writes the same three fields as the create mapping, so an update can move the activity to
    /// another subproject.
    /// </summary>
    public static void Map(ActivityUpdateCommand command, TimeSheetActivity entity)
    {
        entity.Name = command.Name;
        entity.Description = command.Description;
        entity.SubProjectId = command.SubProjectId;
    }
}
