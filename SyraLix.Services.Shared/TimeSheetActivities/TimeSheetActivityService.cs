/*
 * Retrieves a reduced activity list from the OData TimeSheetActivitiesOdata set through the shared
 * GetItemsDictionaryAsync extension, selecting Id, Name and SubProjectId and forwarding an
 * optional caller filter.
 */
using SyraLix.Services.Shared.Extensions;
using SyraLix.Shared.Models;
using System.Net.Http;
using System.Threading.Tasks;

namespace SyraLix.Services.Shared.TimeSheetActivities;

public sealed class TimeSheetActivityService : ITimeSheetActivityService
{
    private readonly HttpClient _httpClient;

    public TimeSheetActivityService(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    /// <summary>
    /// defaultFilter is passed through untouched and is empty by default. The arguments follow the
    /// same order as the other short-list services: entity set, select list, the Name field, a
    /// Russian label, then the filter.
    /// </summary>
    public Task<ApiResponseModel<ODataResponceModel<TimeSheetActivityShortModel>>> GetItemsShortAsync(string defaultFilter = "")
    {
        return _httpClient.GetItemsDictionaryAsync<TimeSheetActivityShortModel>("odata/TimeSheetActivitiesOdata",
                                                                                $"{nameof(TimeSheetActivityShortModel.Id)}," +
                                                                                $"{nameof(TimeSheetActivityShortModel.Name)}," +
                                                                                $"{nameof(TimeSheetActivityShortModel.SubProjectId)}", //SubProjectId added because need to filter activities by it's subprojects
                                                                                nameof(TimeSheetActivityShortModel.Name),
                                                                                "Активность",
                                                                                defaultFilter);
    }
}
