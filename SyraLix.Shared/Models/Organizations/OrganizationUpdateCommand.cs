/*
 * Update request that inherits BaseModel and carries a new name and description, with
 * OrganizationModel as its result.
 */
namespace SyraLix.Shared.Models.Organizations;

public sealed class OrganizationUpdateCommand : BaseModel, IRequest<OrganizationModel>
{
    public string Name { get; init; }

    public string Description { get; init; }
}
