/*
 * Maps an ApplicationUser to a UserModel, held as an expression tree so query providers can
 * translate the projection, while MapToModel runs the same mapping on one in-memory entity.
 */
using System.Linq.Expressions;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.Users;

namespace SyraLix.Application.Common.Mappings;

public static class UserMappers
{
    /// <summary>
    /// LockoutEnd keeps only its DateTime part, dropping the offset; role ids and names become
    /// comma-joined strings, or empty when UserRoles is null.
    /// </summary>
    public static readonly Expression<Func<ApplicationUser, UserModel>> MapToModelExpr =
        (entity) => new UserModel
        {
            Id = entity.Id,
            Email = entity.Email,
            FirstName = entity.FirstName,
            LastName = entity.LastName,
            MidName = entity.MidName,
            LockoutEnd = !entity.LockoutEnd.HasValue ? default(DateTime?) :
                (entity.LockoutEnd.GetValueOrDefault()).DateTime,
            Roles = entity.UserRoles == null ? "" : string.Join(',', entity.UserRoles.Select(ur => ur.RoleId)),
            RoleNames = entity.UserRoles == null ? "" : string.Join(',', entity.UserRoles.Select(ur => ur.Role.Name)),
            DateOfBirth = entity.DateOfBirth,
            Position = entity.Position,
            UserName = entity.UserName
        };

    public static UserModel MapToModel(this ApplicationUser entity)
    {
        // Compiles the expression anew on every call.
        return MapToModelExpr.Compile()(entity);
    }
}
