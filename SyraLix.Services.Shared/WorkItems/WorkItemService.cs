/*
 * Work item operations against the API, each a thin call into the shared HttpClient extensions, so
 * every result arrives as an ApiResponseModel with failures described in ResultInfo rather than
 * thrown. Commands for status, assignee, create, update, tags, comments and copy, plus the board
 * query, go as JSON POSTs to WorkItems/ actions and read the response body as the declared type.
 * Reads use OData key and query URLs. Deletion uses HTTP DELETE with the ID in the path. The
 * Russian names passed along appear only in error messages.
 */
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.WorkItems;
using System.Text;
using SyraLix.Services.Shared.Extensions;

namespace SyraLix.Services.Shared.WorkItems
{
    /// <summary>
    /// Представляет операции над рабочими элементами
    /// </summary>
    /// <remarks>Все сообщения (сообщения об ошибках в том числе) формируются на стороне вызывающего кода</remarks>
    /// <param name="httpClient" cref="HttpClient"></param>
    public sealed class WorkItemService : IWorkItemService
    {
        /// <summary>
        /// Used by every method; all paths are relative, so the client needs a base address.
        /// </summary>
        readonly HttpClient _httpClient;

        public WorkItemService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        /// <inheritdoc />
        public Task<ApiResponseModel<WorkItemModel>> ChangeStatusAsync(WorkItemChangeStatusCommand model)
        {
            // PostAsync's default returnStatusCode makes it read the changed WorkItemModel from
            // the response body.
            return _httpClient.PostAsync<WorkItemChangeStatusCommand, WorkItemModel>(
                model, "WorkItems/ChangeStatus",
                "Рабочий элемент");
        }

        /// <inheritdoc />
        public Task<ApiResponseModel<WorkItemModel>> ChangeAssignedUserAsync(WorkItemChangeAssignedUserCommand model)
        {
            return _httpClient.PostAsync<WorkItemChangeAssignedUserCommand, WorkItemModel>(
                model, "WorkItems/ChangeAssignedUser",
                "Рабочий элемент");
        }

        /// <inheritdoc />
        public async Task<ApiResponseModel<WorkItemModel>> GetItemAsync(long id)
        {
            // OData key syntax with an unquoted numeric key: id 42 gives odata/WorkItemsOdata(42).
            var by = $"odata/WorkItemsOdata({id})";

            return await _httpClient.GetItemAsync<WorkItemModel>(by, "Рабочий элемент").ConfigureAwait(false);
        }

        /// <inheritdoc />
        public Task<ApiResponseModel<WorkItemModel>> CreateAsync(WorkItemCreateCommand command)
        {
            return _httpClient.PostAsync<WorkItemCreateCommand, WorkItemModel>(
                command, "WorkItems/Create",
                "Рабочий элемент");
        }

        /// <inheritdoc />
        public Task<ApiResponseModel<WorkItemModel>> UpdateAsync(WorkItemUpdateCommand command)
        {
            return _httpClient.PostAsync<WorkItemUpdateCommand, WorkItemModel>(
                command, "WorkItems/Update",
                "Рабочий элемент");
        }

        /// <inheritdoc />
        public Task<ApiResponseModel<WorkItemTagModel>> AddTagAsync(WorkItemAddTagCommand command)
        {
            // The created tag is read back from the response body as a WorkItemTagModel.
            return _httpClient.PostAsync<WorkItemAddTagCommand, WorkItemTagModel>(
                command, "WorkItems/AddTag",
                "Тег рабочего элемента");
        }

        /// <inheritdoc />
        public Task<ApiResponseModel<long>> RemoveTagAsync(WorkItemRemoveTagCommand command)
        {
            // The response body is read as a bare long rather than as a model.
            return _httpClient.PostAsync<WorkItemRemoveTagCommand, long>(
                command, "WorkItems/RemoveTag",
                "Тег рабочего элемента");
        }

        /// <inheritdoc />
        public async Task<ApiResponseModel<ODataResponceModel<WorkItemCommentModel>>> GetCommentsAsync(int skip, int top,
            string? filter, string? orderby, string defaultFilter = "")
        {
            // Selects only the comment fields and expands Author with just its name parts; nameof
            // on Author.LastName yields plain "LastName", the property name the nested $select
            // needs, and $count=true returns the total with the page.
            var by = new StringBuilder("odata/WorkItemCommentsOdata?$count=true&$select=\r\n                " +
                                       $"{nameof(WorkItemCommentModel.Id)},\r\n                " +
                                       $"{nameof(WorkItemCommentModel.Description)},\r\n                " +
                                       $"{nameof(WorkItemCommentModel.CreatedDate)},\r\n                " +
                                       $"{nameof(WorkItemCommentModel.AuthorId)},\r\n                " +
                                       $"{nameof(WorkItemCommentModel.LinkedCommentId)}\r\n            " +
                                       $"&$expand=\r\n                {nameof(WorkItemCommentModel.Author)}(\r\n                    " +
                                       $"$select=\r\n                        {nameof(WorkItemCommentModel.Author.LastName)},\r\n                        " +
                                       $"{nameof(WorkItemCommentModel.Author.FirstName)},\r\n                        " +
                                       $"{nameof(WorkItemCommentModel.Author.MidName)})\r\n            " +
                                       $"&$skip={skip}\r\n            &$top={top}");

            // A caller filter is wrapped in parentheses before defaultFilter is joined with "and",
            // so "A or B" with default "C" becomes "(A or B) and C" rather than "A or (B and C)";
            // defaultFilter alone is used as is, with neither no $filter is sent, and neither
            // value is encoded.
            if (!string.IsNullOrWhiteSpace(filter))
            {
                by.Append($"&$filter=({filter})");

                if (!string.IsNullOrWhiteSpace(defaultFilter))
                {
                    by.Append($" and {defaultFilter}");
                }
            }
            else if (!string.IsNullOrWhiteSpace(defaultFilter))
            {
                by.Append($"&$filter={defaultFilter}");
            }


            // Newest comments come first unless the caller supplies an orderby.
            if (!string.IsNullOrWhiteSpace(orderby))
            {
                by.Append($"&$orderby={orderby}");
            }
            else
            {
                by.Append($"&$orderby={nameof(WorkItemCommentModel.CreatedDate)} desc");
            }

            return await _httpClient.GetItemsAsync<WorkItemCommentModel>(by.ToString(), "Комментарии рабочего элемента").ConfigureAwait(false);
        }

        /// <inheritdoc />
        public Task<ApiResponseModel<WorkItemCommentModel>> AddCommentAsync(WorkItemAddCommentCommand command)
        {
            return _httpClient.PostAsync<WorkItemAddCommentCommand, WorkItemCommentModel>(
                command, "WorkItems/AddComment",
                "Комментарии рабочего элемента");
        }

        /// <inheritdoc />
        public Task<ApiResponseModel<List<WorkItemForBoardModel>>> GetWorkItemsForBoard(
            GetWorkItemsForBoardQuery query)
        {
            // The board query is POSTed as a JSON body rather than built into an OData URL, and
            // the response is read as a list.
            return _httpClient.PostAsync<GetWorkItemsForBoardQuery, List<WorkItemForBoardModel>>(
                query, "WorkItems/GetWorkItemsForBoard",
                "Рабочий элемент");
        }

        /// <inheritdoc />
        public Task<ApiResponseModel<WorkItemModel>> CopyAsync(WorkItemCopyCommand model)
        {
            return _httpClient.PostAsync<WorkItemCopyCommand, WorkItemModel>(
                model, "WorkItems/Copy",
                "Рабочий элемент");
        }

        /// <inheritdoc />
        public Task<ApiResponseModel<WorkItemModel>> DeleteAsync(long id)
        {
            // DELETE with the ID in the path; the extension sets only IsSuccessStatus or
            // ResultInfo and never fills EntityResult, so callers check the flag.
            return _httpClient.DeleteAsync<WorkItemModel>
                ($"WorkItems/Delete/{id}", "Рабочий элемент");
        }
    }
}
