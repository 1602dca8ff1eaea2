/*
 * Declares the asynchronous project operations, each wrapped in an ApiResponseModel: a paged
 * listing, a short listing, a single lookup by long id, logo and external task tracker setters,
 * and three report queries that take a request object and return a response object.
 */
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.Projects;

namespace SyraLix.Services.Shared.Projects
{
    public interface IProjectService
    {
        /// <summary>
        /// skip and top page the list, while filter and orderby are plain strings; the page comes
        /// back as an ODataResponceModel of full ProjectModel items.
        /// </summary>
        Task<ApiResponseModel<ODataResponceModel<ProjectModel>>> GetItemsAsync(int skip, int top, string filter, string orderby);
        Task<ApiResponseModel<ODataResponceModel<ProjectShortModel>>> GetItemsShortAsync(string defaultFilter = "");
        /// <summary>
        /// Both setters take a command and return a ProjectModel rather than echoing the command
        /// back.
        /// </summary>
        Task<ApiResponseModel<ProjectModel>> SetLogoAsync(ProjectSetLogoCommand command);
        Task<ApiResponseModel<ProjectModel>> SetExternalTaskTrackerParametersAsync(ProjectSetExternalTaskTrackerParametersCommand command);
        Task<ApiResponseModel<ProjectModel>> GetItemAsync(long id);
        Task<ApiResponseModel<GetResourcePlanDataResponse>> GetResourcePlan(GetResourcePlanDataRequest request);
        Task<ApiResponseModel<GetTsCapacityDiagramDataResponse>> GetTsCapacityDiagramData(GetTsCapacityDiagramDataRequest request);
        Task<ApiResponseModel<GetBudgetTsCapacityDiagramDataResponse>> GetBudgetTsCapacityDiagramData(GetBudgetTsCapacityDiagramDataRequest request);
    }
}
