/*
 * Retrieves a reduced sub-project list from the OData SubProjectsOdata set through the shared
 * GetItemsDictionaryAsync extension, selecting Id, Name and ProjectId and forwarding an optional
 * caller filter.
 */
using SyraLix.Services.Shared.Extensions;
using SyraLix.Shared.Models;
using System.Net.Http;
using System.Threading.Tasks;

namespace SyraLix.Services.Shared.SubProjects;

public sealed class SubProjectService : ISubProjectService
{
    private readonly HttpClient _httpClient;

    public SubProjectService(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    /// <summary>
    /// defaultFilter goes to the extension unchanged and is empty by default. Name is passed again
    /// as a separate field argument, and the Russian label names the entity for the extension.
    /// </summary>
    public Task<ApiResponseModel<ODataResponceModel<SubProjectShortModel>>> GetItemsShortAsync(string defaultFilter = "")
    {
        return _httpClient.GetItemsDictionaryAsync<SubProjectShortModel>("odata/SubProjectsOdata",
                                                                         $"{nameof(SubProjectShortModel.Id)}," +
                                                                         $"{nameof(SubProjectShortModel.Name)}," +
                                                                         $"{nameof(SubProjectShortModel.ProjectId)}", //ProjectId added because need to filter subprojects by it's projects
                                                                         nameof(SubProjectShortModel.Name),
                                                                         "Этап проекта",
                                                                         defaultFilter);
    }
}
