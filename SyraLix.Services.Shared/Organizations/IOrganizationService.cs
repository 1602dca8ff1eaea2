/*
 * Declares a single organization query returning a short OData listing, optionally narrowed by a
 * filter string.
 */
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.Organizations;

namespace SyraLix.Services.Shared.Organizations;

public interface IOrganizationService
{
    Task<ApiResponseModel<ODataResponceModel<OrganizationModel>>> GetItemsShortAsync(string defaultFilter = "");
}
