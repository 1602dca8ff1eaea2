/*
 * Declares one asynchronous short listing of subprojects, which callers may narrow with an
 * optional filter string.
 */
using SyraLix.Shared.Models;

namespace SyraLix.Services.Shared.SubProjects
{
    public interface ISubProjectService
    {
        Task<ApiResponseModel<ODataResponceModel<SubProjectShortModel>>> GetItemsShortAsync(string defaultFilter = "");
    }
}
