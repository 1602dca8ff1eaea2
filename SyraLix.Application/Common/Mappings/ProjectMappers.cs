/*
 * Maps projects to their model, with approver and customer names, and copies create or update
 * command fields onto an entity. ApproverName joins last, first and middle name with spaces and
 * trims the ends; for example, in memory, 'X', 'Y' and a null middle name give 'X Y'.
 */
using System.Linq.Expressions;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.Projects;

namespace SyraLix.Application.Common.Mappings;

public static class ProjectMappers
{
    /// <summary>
    /// Пароль трекера задач наружу не отдается.
    /// </summary>
    public static readonly Expression<Func<Project, ProjectModel>> MapToModelExpr = entity => new ProjectModel
    {
        Id = entity.Id,
        Name = entity.Name,
        Description = entity.Description,
        ApproverId = entity.ApproverId,
        ApproverName = entity.Approver == null ? null : (entity.Approver.LastName + " " + entity.Approver.FirstName + " " + entity.Approver.MidName).Trim(),
        LogoContent = entity.LogoContent,
        ExternalTaskTrackerId = entity.ExternalTaskTrackerId,
        ExternalTaskTrackerApiUrl = entity.ExternalTaskTrackerApiUrl,
        ExternalTaskTrackerApiUsername = entity.ExternalTaskTrackerApiUsername,
        CustomerId = entity.CustomerId,
        CustomerName = entity.Customer == null ? null : entity.Customer.Name
    };

    /// <summary>
    /// Compiles the expression on each call and applies it to one entity.
    /// </summary>
    public static ProjectModel MapToModel(this Project entity) => MapToModelExpr.Compile()(entity);

    /// <summary>
    /// Only name, description, approver and customer are written by either command. The logo and
    /// the external task tracker fields are left as they are.
    /// </summary>
    public static void Map(this ProjectCreateCommand command, Project entity)
    {
        entity.Name = command.Name;
        entity.Description = command.Description;
        entity.ApproverId = command.ApproverId;
        entity.CustomerId = command.CustomerId;
    }

    public static void Map(this ProjectUpdateCommand command, Project entity)
    {
        entity.Name = command.Name;
        entity.Description = command.Description;
        entity.ApproverId = command.ApproverId;
        entity.CustomerId = command.CustomerId;
    }
}
