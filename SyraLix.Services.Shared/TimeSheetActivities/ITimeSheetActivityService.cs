/*
 * Declares one asynchronous short listing of time sheet activities, with an optional default
 * filter string.
 */
using SyraLix.Shared.Models;

namespace SyraLix.Services.Shared.TimeSheetActivities
{
    public interface ITimeSheetActivityService
    {
        Task<ApiResponseModel<ODataResponceModel<TimeSheetActivityShortModel>>> GetItemsShortAsync(string defaultFilter = "");
    }
}
