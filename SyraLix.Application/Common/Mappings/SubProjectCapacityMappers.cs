/*
 * Maps subproject capacities (hours per day and price per hour for a user on an activity over a
 * date range) to their model, and copies command fields onto an entity.
 */
using System.Linq.Expressions;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.SubProjectCapacities;

namespace SyraLix.Application.Common.Mappings;

public static class SubProjectCapacityMappers
{
    /// <summary>
    /// UserName is last, first and middle name joined by spaces and trimmed only at both ends. An
    /// empty first name leaves a double space inside; for example, 'X', '' and 'Z' give 'X  Z'.
    /// </summary>
    public static readonly Expression<Func<SubProjectCapacity, SubProjectCapacityModel>> MapToModelExpr = entity => new SubProjectCapacityModel
    {
        Id = entity.Id,
        HoursPerDay = entity.HoursPerDay,
        PricePerHour = entity.PricePerHour,
        StartDate = entity.StartDate,
        EndDate = entity.EndDate,
        ActivityId = entity.ActivityId,
        ActivityName = entity.Activity == null ? null : entity.Activity.Name,
        UserId = entity.UserId,
        UserName = entity.User == null ? null : (entity.User.LastName + " " + entity.User.FirstName + " " + entity.User.MidName).Trim(),
        SubProjectId = entity.SubProjectId,
        SubProjectName = entity.SubProject == null ? null : entity.SubProject.Name
    };

    public static SubProjectCapacityModel MapToModel(this SubProjectCapacity entity) => MapToModelExpr.Compile()(entity);

    /// <summary>
    /// Create and update write the same seven fields. Dates are copied unchanged, unlike the
    /// time-sheet mapping, which keeps only the date part.
    /// </summary>
    public static void Map(this SubProjectCapacityCreateCommand command, SubProjectCapacity entity)
    {
        entity.HoursPerDay = command.HoursPerDay;
        entity.PricePerHour = command.PricePerHour;
        entity.StartDate = command.StartDate;
        entity.EndDate = command.EndDate;
        entity.ActivityId = command.ActivityId;
        entity.UserId = command.UserId;
        entity.SubProjectId = command.SubProjectId;
    }

    public static void Map(this SubProjectCapacityUpdateCommand command, SubProjectCapacity entity)
    {
        entity.HoursPerDay = command.HoursPerDay;
        entity.PricePerHour = command.PricePerHour;
        entity.StartDate = command.StartDate;
        entity.EndDate = command.EndDate;
        entity.ActivityId = command.ActivityId;
        entity.UserId = command.UserId;
        entity.SubProjectId = command.SubProjectId;
    }
}
