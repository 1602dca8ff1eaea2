/*
 * Declares create, update, delete and edit-load calls for main screen links, all returning an
 * ApiResponseModel.
 */
using SyraLix.Shared.Models.MainScreenLink;
using SyraLix.Shared.Models;

namespace SyraLix.Client.Services.MainScreenLinks
{
    public interface IMainScreenLinkService
    {
        /// <summary>
        /// Create and update answer with their command type, while delete and edit-load answer with
        /// a link model.
        /// </summary>
        Task<ApiResponseModel<MainScreenLinkCreateCommand>> CreateAsync(MainScreenLinkCreateCommand model);
        Task<ApiResponseModel<MainScreenLinkModel>> DeleteAsync(long id);
        Task<ApiResponseModel<MainScreenLinkUpdateCommand>> UpdateAsync(MainScreenLinkUpdateCommand model);
        Task<ApiResponseModel<MainScreenLinkModel>> GetForEditAsync(long id);
    }
}
