/*
 * Declares a single asynchronous query that returns roles as an ODataResponceModel inside an
 * ApiResponseModel.
 */
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.Users;

namespace SyraLix.Services.Shared.Roles
{
    public interface IRoleService
    {
        Task<ApiResponseModel<ODataResponceModel<RoleModel>>> GetItemsShortAsync();
    }
}
