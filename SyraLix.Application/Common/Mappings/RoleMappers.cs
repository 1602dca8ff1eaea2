/*
 * Projects ApplicationRole to RoleModel with just Id and Name, usable in queries or compiled.
 */
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.Users;
using System.Linq.Expressions;

namespace SyraLix.Application.Common.Mappings
{
	public static class RoleMappers
	{
		public static readonly Expression<Func<ApplicationRole, RoleModel>> MapToModelExpr = entity => new RoleModel
		{
			Id = entity.Id,
			Name = entity.Name,
		};
		/// <summary>
		/// Compiles the expression anew on each call before applying it.
		/// </summary>
		public static RoleModel MapToModel(this ApplicationRole entity) => MapToModelExpr.Compile()(entity);


	}
}
