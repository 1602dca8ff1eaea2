/*
 * Maps business calendar days to their model and applies updates to them.
 */
using System.Linq.Expressions;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.BusinessCalendarItems;

namespace SyraLix.Application.Common.Mappings;

public static class BusinessCalendarItemMappers
{
    public static readonly Expression<Func<BusinessCalendarItem, BusinessCalendarItemModel>> MapToModelExpr = entity => new BusinessCalendarItemModel
    {
        Id = entity.Id,
        Year = entity.Year,
        Month = entity.Month,
        Day = entity.Day,
        Hours = entity.Hours
    };

    public static BusinessCalendarItemModel MapToModel(BusinessCalendarItem entity) => MapToModelExpr.Compile()(entity);

    /// <summary>
    /// Only Hours changes on update; the Year, Month and Day of a calendar entry are never written
    /// here.
    /// </summary>
    public static void Map(BusinessCalendarItemUpdateCommand command, BusinessCalendarItem entity)
    {
        entity.Hours = command.Hours;
    }
}
