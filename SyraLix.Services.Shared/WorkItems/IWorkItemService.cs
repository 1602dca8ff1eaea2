/*
 * Declares asynchronous work item operations, each wrapped in an ApiResponseModel: create, update,
 * copy and delete; status and assigned user changes; a lookup by long id; paged comments with
 * adding; tag adding and removal; and a board listing driven by a query object.
 */
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.WorkItems;

namespace SyraLix.Services.Shared.WorkItems
{
    public interface IWorkItemService
    {
        Task<ApiResponseModel<WorkItemModel>> ChangeStatusAsync(WorkItemChangeStatusCommand model);
        Task<ApiResponseModel<WorkItemModel>> GetItemAsync(long id);
        Task<ApiResponseModel<WorkItemModel>> CreateAsync(WorkItemCreateCommand command);
        Task<ApiResponseModel<WorkItemModel>> UpdateAsync(WorkItemUpdateCommand command);
        /// <summary>
        /// Comments are paged with skip and top, take filter and orderby strings, and accept an
        /// optional defaultFilter.
        /// </summary>
        Task<ApiResponseModel<ODataResponceModel<WorkItemCommentModel>>> GetCommentsAsync(int skip, int top, string filter, string orderby, string defaultFilter = "");
        Task<ApiResponseModel<WorkItemCommentModel>> AddCommentAsync(WorkItemAddCommentCommand command);
        Task<ApiResponseModel<WorkItemTagModel>> AddTagAsync(WorkItemAddTagCommand command);
        /// <summary>
        /// Unlike AddTagAsync, which returns a WorkItemTagModel, removal returns only a long.
        /// </summary>
        Task<ApiResponseModel<long>> RemoveTagAsync(WorkItemRemoveTagCommand command);
        Task<ApiResponseModel<List<WorkItemForBoardModel>>> GetWorkItemsForBoard(GetWorkItemsForBoardQuery query);
        Task<ApiResponseModel<WorkItemModel>> ChangeAssignedUserAsync(WorkItemChangeAssignedUserCommand model);
        Task<ApiResponseModel<WorkItemModel>> CopyAsync(WorkItemCopyCommand model);
        /// <summary>
        /// Delete returns a WorkItemModel, the same type that the change, create, update and copy
        /// methods return.
        /// </summary>
        Task<ApiResponseModel<WorkItemModel>> DeleteAsync(long id);
    }
}
