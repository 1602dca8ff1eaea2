/*
 * Declares three asynchronous time sheet analytics queries covering hours grouped by activity,
 * progress within a month, and entries for a scheduler view.
 */
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.TimeSheets;

namespace SyraLix.Services.Shared.TimeSheets
{
    public interface ITimeSheetsAnaliticsService
    {
        /// <summary>
        /// Unlike GetTimeSheetProgressInMonth, this method takes raw ids, user ids and a date range
        /// directly instead of a query object.
        /// </summary>
        Task<ApiResponseModel<List<TimeSheetsHoursByActivityModel>>> GetHoursByActivityAsync(long projectId, long subprojectId, IEnumerable<string> userIds, DateTime startDate, DateTime endDate);
        Task<ApiResponseModel<TimeSheetGetProgressInMonthResponse>> GetTimeSheetProgressInMonth(TimeSheetGetProgressInMonthQuery query);
        Task<ApiResponseModel<List<TimeSheetSchedulerModel>>> GetItemsForScheduler(DateTime startDate, DateTime endDate, IEnumerable<string> userIds);
    }
}
