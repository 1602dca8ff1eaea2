/*
 * Maps time sheets to their model, with author, project, subproject and activity names, and copies
 * command fields onto an entity.
 */
using System.Linq.Expressions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.TimeSheets;

namespace SyraLix.Application.Common.Mappings;

public static class TimeSheetMappers
{
    /// <summary>
    /// ProjectApproverId is taken from the sheet's project and is null when no project is loaded.
    /// AuthorName joins and trims the name parts, as other mappers do.
    /// </summary>
    public static readonly Expression<Func<TimeSheet, TimeSheetModel>> MapToModelExpr = entity => new TimeSheetModel
    {
        Id = entity.Id,
        CreatedDate = entity.CreatedDate,
        TimeSheetDate = entity.TimeSheetDate,
        AuthorId = entity.AuthorId,
        AuthorName = entity.Author == null ? null : (entity.Author.LastName + " " + entity.Author.FirstName + " " + entity.Author.MidName).Trim(),
        ProjectId = entity.ProjectId,
        ProjectName = entity.Project == null ? null : entity.Project.Name,
        ProjectApproverId = entity.Project == null ? null : entity.Project.ApproverId,
        SubProjectId = entity.SubProjectId,
        SubProjectName = entity.SubProject == null ? null : entity.SubProject.Name,
        ActivityId = entity.ActivityId,
        ActivityName = entity.Activity == null ? null : entity.Activity.Name,
        Description = entity.Description,
        Status = entity.Status,
        Hours = entity.Hours,
        ExternalTaskId = entity.ExternalTaskId,
        ExternalTaskUrl = entity.ExternalTaskUrl
    };

    /// <summary>
    /// Compiles the expression on every call before applying it to the entity.
    /// </summary>
    public static TimeSheetModel MapToModel(this TimeSheet entity) => MapToModelExpr.Compile()(entity);

    /// <summary>
    /// CreatedDate, AuthorId and Status are not written here, so they keep the entity's existing
    /// values.
    /// </summary>
    public static void Map(this TimeSheetCreateCommand command, TimeSheet entity)
    {
        // Only the date part is kept, so a sheet sent with a time of day is stored at midnight and
        // groups with others for the same date.
        entity.TimeSheetDate = command.TimeSheetDate.Date;
        entity.ProjectId = command.ProjectId;
        entity.SubProjectId = command.SubProjectId;
        entity.ActivityId = command.ActivityId;
        entity.Description = command.Description;
        entity.Hours = command.Hours;
        entity.ExternalTaskId = command.ExternalTaskId;
        entity.ExternalTaskUrl = command.ExternalTaskUrl;
    }

    /// <summary>
    /// Изменяет поля таймшита; дата создания остается прежней.
    /// </summary>
    public static void Map(this TimeSheetUpdateCommand command, TimeSheet entity, IDateTimeService dateTimeService)
    {
        // As on create, the time of day is dropped from the sheet date.
        entity.TimeSheetDate = command.TimeSheetDate.Date;
        entity.ProjectId = command.ProjectId;
        entity.SubProjectId = command.SubProjectId;
        entity.ActivityId = command.ActivityId;
        entity.Description = command.Description;
        entity.Hours = command.Hours;
        entity.ExternalTaskId = command.ExternalTaskId;
        entity.ExternalTaskUrl = command.ExternalTaskUrl;
    }
}
