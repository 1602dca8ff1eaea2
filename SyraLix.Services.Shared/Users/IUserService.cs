/*
 * Declares asynchronous user operations, each wrapped in an ApiResponseModel: a short listing, a
 * paged listing, create, update, loading a user for editing, and lock and unlock.
 */
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.Users;

namespace SyraLix.Services.Shared.Users
{
    public interface IUserService
    {
        Task<ApiResponseModel<ODataResponceModel<UserInfoModel>>> GetItemsShortAsync(string defaultFilter = "");
        Task<ApiResponseModel<UserModel>> CreateAsync(UserCreateModel model);
        Task<ApiResponseModel<UserModel>> UpdateAsync(UserEditModel model);
        /// <summary>
        /// Users are identified by a string id, unlike the long ids that the other services here
        /// use.
        /// </summary>
        Task<ApiResponseModel<UserModel>> GetForEditAsync(string id);
        Task<ApiResponseModel<ODataResponceModel<UserModel>>> GetItemsAsync(int skip, int top, string filter, string orderby);
        /// <summary>
        /// Lock and unlock return their command types, while create, update and edit lookup return
        /// a UserModel.
        /// </summary>
        Task<ApiResponseModel<UserLockCommand>> LockAsync(UserLockCommand command);
        Task<ApiResponseModel<UserUnlockCommand>> UnlockAsync(UserUnlockCommand command);
    }
}
