/*
 * Fetches a reduced organization list, with only Id and Name, from the OData OrganizationsOdata
 * set through the shared GetItemsDictionaryAsync extension on HttpClient.
 */
using SyraLix.Services.Shared.Extensions;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.Organizations;
using System.Net.Http;
using System.Threading.Tasks;

namespace SyraLix.Services.Shared.Organizations;

public sealed class OrganizationService : IOrganizationService
{
    private readonly HttpClient _httpClient;

    public OrganizationService(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    /// <summary>
    /// Sends the entity set path, the comma-joined select list "Id,Name", the Name field, a Russian
    /// entity label and the caller's defaultFilter unchanged. With the default argument the filter
    /// is empty.
    /// </summary>
    public Task<ApiResponseModel<ODataResponceModel<OrganizationModel>>> GetItemsShortAsync(string defaultFilter = "")
    {
        return _httpClient.GetItemsDictionaryAsync<OrganizationModel>("odata/OrganizationsOdata",
                                                                      $"{nameof(OrganizationModel.Id)}," +
                                                                      $"{nameof(OrganizationModel.Name)}",
                                                                      nameof(OrganizationModel.Name),
                                                                      "Организация",
                                                                      defaultFilter);
    }
}
