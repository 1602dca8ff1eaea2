/*
 * Maps subprojects to their model, with the project name and its approver, and copies command
 * fields onto an entity.
 */
using System.Linq.Expressions;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.SubProjects;

namespace SyraLix.Application.Common.Mappings;

public static class SubProjectMappers
{
    /// <summary>
    /// ProjectApproverId is null both when the project is missing and when it has no approver, so
    /// the model does not tell these apart.
    /// </summary>
    public static readonly Expression<Func<SubProject, SubProjectModel>> MapToModelExpr = entity => new SubProjectModel
    {
        Id = entity.Id,
        Name = entity.Name,
        Description = entity.Description,
        StartDate = entity.StartDate,
        EndDate = entity.EndDate,
        Budget = entity.Budget,
        ActSigningForecastDate = entity.ActSigningForecastDate,
        ActSigningDate = entity.ActSigningDate,
        ProjectId = entity.ProjectId,
        ProjectName = entity.Project == null ? null : entity.Project.Name,
        ProjectApproverId = entity.Project == null ? null : entity.Project.ApproverId
    };

    /// <summary>
    /// Compiles the expression on each call before applying it.
    /// </summary>
    public static SubProjectModel MapToModel(this SubProject entity) => MapToModelExpr.Compile()(entity);

    /// <summary>
    /// Create and update write the same eight fields, ProjectId among them, so an update can move a
    /// subproject to another project. Both act-signing dates are copied as sent.
    /// </summary>
    public static void Map(this SubProjectCreateCommand command, SubProject entity)
    {
        entity.Name = command.Name;
        entity.Description = command.Description;
        entity.ProjectId = command.ProjectId;
        entity.StartDate = command.StartDate;
        entity.EndDate = command.EndDate;
        entity.Budget = command.Budget;
        entity.ActSigningForecastDate = command.ActSigningForecastDate;
        entity.ActSigningDate = command.ActSigningDate;
    }

    public static void Map(this SubProjectUpdateCommand command, SubProject entity)
    {
        entity.Name = command.Name;
        entity.Description = command.Description;
        entity.ProjectId = command.ProjectId;
        entity.StartDate = command.StartDate;
        entity.EndDate = command.EndDate;
        entity.Budget = command.Budget;
        entity.ActSigningForecastDate = command.ActSigningForecastDate;
        entity.ActSigningDate = command.ActSigningDate;
    }
}
