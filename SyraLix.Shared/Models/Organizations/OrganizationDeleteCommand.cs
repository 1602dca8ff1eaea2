/*
 * Delete request that inherits BaseModel and adds nothing, with long as its result.
 */
namespace SyraLix.Shared.Models.Organizations;

public sealed class OrganizationDeleteCommand : BaseModel, IRequest<long>;
