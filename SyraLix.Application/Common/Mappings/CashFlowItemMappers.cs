/*
 * Maps cash-flow items to their model, with names from the organization, project, subproject and
 * activity, and copies create or update command fields onto an entity. The same expression serves
 * database projection and, once compiled, a single loaded entity.
 */
using System.Linq.Expressions;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.CashFlowItems;

namespace SyraLix.Application.Common.Mappings;

public static class CashFlowItemMappers
{
    /// <summary>
    /// Each related name is null when its navigation is absent. ActivityIsIncome instead falls back
    /// to false, so an item without a loaded activity reads as an expense.
    /// </summary>
    public static readonly Expression<Func<CashFlowItem, CashFlowItemModel>> MapToModelExpr = entity => new CashFlowItemModel
    {
        Id = entity.Id,
        Name = entity.Name,
        Amount = entity.Amount,
        PaymentDate = entity.PaymentDate,
        Priority = entity.Priority,
        Status = entity.Status,
        OrganizationId = entity.OrganizationId,
        OrganizationName = entity.Organization == null ? null : entity.Organization.Name,
        ProjectId = entity.ProjectId,
        ProjectName = entity.Project == null ? null : entity.Project.Name,
        SubProjectId = entity.SubProjectId,
        SubProjectName = entity.SubProject == null ? null : entity.SubProject.Name,
        CashFlowActivityId = entity.CashFlowActivityId,
        ActivityName = entity.Activity == null ? null : entity.Activity.Name,
        ActivityIsIncome = entity.Activity != null && entity.Activity.IsIncome
    };

    public static CashFlowItemModel MapToModel(this CashFlowItem entity) => MapToModelExpr.Compile()(entity);

    /// <summary>
    /// Create and update write the same nine fields, including Status and the foreign keys; related
    /// entities are set only through their ids.
    /// </summary>
    public static void Map(this CashFlowItemCreateCommand command, CashFlowItem entity)
    {
        entity.Name = command.Name;
        entity.Amount = command.Amount;
        entity.PaymentDate = command.PaymentDate;
        entity.Priority = command.Priority;
        entity.Status = command.Status;
        entity.OrganizationId = command.OrganizationId;
        entity.ProjectId = command.ProjectId;
        entity.SubProjectId = command.SubProjectId;
        entity.CashFlowActivityId = command.CashFlowActivityId;
    }

    public static void Map(this CashFlowItemUpdateCommand command, CashFlowItem entity)
    {
        entity.Name = command.Name;
        entity.Amount = command.Amount;
        entity.PaymentDate = command.PaymentDate;
        entity.Priority = command.Priority;
        entity.Status = command.Status;
        entity.OrganizationId = command.OrganizationId;
        entity.ProjectId = command.ProjectId;
        entity.SubProjectId = command.SubProjectId;
        entity.CashFlowActivityId = command.CashFlowActivityId;
    }
}
