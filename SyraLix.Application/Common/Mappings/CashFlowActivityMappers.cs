/*
 * Maps cash-flow activities to their model and copies command fields onto an entity through
 * extension methods.
 */
using System.Linq.Expressions;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.CashFlowActivities;

namespace SyraLix.Application.Common.Mappings;

public static class CashFlowActivityMappers
{
    public static readonly Expression<Func<CashFlowActivity, CashFlowActivityModel>> MapToModelExpr = entity => new CashFlowActivityModel
    {
        Id = entity.Id,
        Name = entity.Name,
        Description = entity.Description,
        IsIncome = entity.IsIncome,
        IsAdjustment = entity.IsAdjustment
    };

    /// <summary>
    /// Compiles the expression on every call before applying it.
    /// </summary>
    public static CashFlowActivityModel MapToModel(this CashFlowActivity entity) => MapToModelExpr.Compile()(entity);

    /// <summary>
    /// Neither command writes IsAdjustment, so it keeps whatever value the entity already holds
    /// while still appearing in the model.
    /// </summary>
    public static void Map(this CashFlowActivityCreateCommand command, CashFlowActivity entity)
    {
        entity.Name = command.Name;
        entity.Description = command.Description;
        entity.IsIncome = command.IsIncome;
    }

    public static void Map(this CashFlowActivityUpdateCommand command, CashFlowActivity entity)
    {
        entity.Name = command.Name;
        entity.Description = command.Description;
        entity.IsIncome = command.IsIncome;
    }
}
