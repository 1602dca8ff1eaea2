/*
 * Declares asynchronous time sheet operations, each wrapped in an ApiResponseModel: create,
 * update, delete, approve, reject and copy; a paged listing; a lookup by long id; and a lookup of
 * external tasks.
 */
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.TimeSheets;

namespace SyraLix.Services.Shared.TimeSheets
{
    public interface ITimeSheetService
    {
        /// <summary>
        /// Each command method returns its own command type in the response, while DeleteAsync
        /// returns a TimeSheetModel instead.
        /// </summary>
        Task<ApiResponseModel<TimeSheetUpdateCommand>> UpdateAsync(TimeSheetUpdateCommand model);
        Task<ApiResponseModel<TimeSheetModel>> DeleteAsync(long id);
        Task<ApiResponseModel<TimeSheetCreateCommand>> CreateAsync(TimeSheetCreateCommand model);
        Task<ApiResponseModel<TimeSheetApproveCommand>> ApproveAsync(TimeSheetApproveCommand model);
        Task<ApiResponseModel<TimeSheetRejectCommand>> RejectAsync(TimeSheetRejectCommand model);
        Task<ApiResponseModel<TimeSheetCopyCommand>> CopyAsync(TimeSheetCopyCommand model);
        /// <summary>
        /// Pages with skip and top and takes filter and orderby strings, plus an optional
        /// defaultFilter that callers may omit.
        /// </summary>
        Task<ApiResponseModel<ODataResponceModel<TimeSheetModel>>> GetItemsAsync(int skip, int top, string filter, string orderby, string defaultFilter = "");
        Task<ApiResponseModel<TimeSheetModel>> GetItemAsync(long id);
        Task<ApiResponseModel<List<ExternalTaskModel>>> GetExternalTaskInfoAsync(TimeSheetGetExternalTaskInfoQuery query);
    }
}
