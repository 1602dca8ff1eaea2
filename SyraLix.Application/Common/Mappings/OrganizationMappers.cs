/*
 * Projects Organization entities to OrganizationModel, and copies create or update command fields
 * onto an entity; the one expression serves query projection and, compiled, single objects.
 */
using SyraLix.Shared.Models.Organizations;
using SyraLix.Domain.Core.Entities;
using System.Linq.Expressions;

namespace SyraLix.Application.Common.Mappings
{
	public static class OrganizationMappers
	{
		public static readonly Expression<Func<Organization, OrganizationModel>> MapToModelExpr = entity => new OrganizationModel
		{
			Id = entity.Id,
			Name = entity.Name,
			Description = entity.Description
		};
		/// <summary>
		/// Compiles the shared expression again on every call, then applies it.
		/// </summary>
		public static OrganizationModel MapToModel(this Organization entity) => MapToModelExpr.Compile()(entity);



		/// <summary>
		/// Only Name and Description are overwritten; saving is left to the caller.
		/// </summary>
		public static void Map(this OrganizationCreateCommand command, Organization entity)
		{
			entity.Name = command.Name;
			entity.Description = command.Description;
		}
		public static void Map(this OrganizationUpdateCommand command, Organization entity)
		{
			entity.Name = command.Name;
			entity.Description = command.Description;
		}
	}
}
