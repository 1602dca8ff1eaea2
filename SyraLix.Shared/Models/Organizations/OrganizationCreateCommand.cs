/*
 * Input for creating an organization, with OrganizationModel as its declared result.
 */
namespace SyraLix.Shared.Models.Organizations;

public sealed class OrganizationCreateCommand : IRequest<OrganizationModel>
{
    public string Name { get; init; }

    public string Description { get; init; }
}
