/*
 * Client-side gateway to the project endpoints of the backend API through one injected HttpClient.
 * Reads go to the OData ProjectsOdata set in three forms: a paged query string built here, a
 * reduced Id/Name/ApproverId list, or a single entity by key. The logo and external task tracker
 * settings are written with JSON PUTs, and the three planning and capacity reports are POSTs
 * through the shared PostAsync extension. The two hand-written PUT methods check the id locally
 * and turn non-success responses and exceptions into ResultInfo rather than throwing.
 */
using System.Text;
using SyraLix.Services.Shared.Extensions;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.Projects;
using System.Net.Http;
using System.Net.Http.Json;
using System;
using System.Threading.Tasks;

namespace SyraLix.Services.Shared.Projects;

public sealed class ProjectService : IProjectService
{
    private readonly HttpClient _httpClient;

    public ProjectService(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public async Task<ApiResponseModel<ODataResponceModel<ProjectModel>>> GetItemsAsync(int skip, int top, string filter, string orderby)
    {
        // $count=true asks for the total row count alongside the page, and $select limits the
        // payload to the six listed fields. The CR/LF pairs are literally part of the built
        // string. With skip 20 and top 10, the paging tail reads "&$skip=20\r\n&$top=10".
        var query = new StringBuilder($"odata/ProjectsOdata?\r\n" +
                                      $"$count=true\r\n" +
                                      $"&$select=\r\n" +
                                      $"{nameof(ProjectModel.Id)},\r\n" +
                                      $"{nameof(ProjectModel.Name)},\r\n" +
                                      $"{nameof(ProjectModel.Description)},\r\n" +
                                      $"{nameof(ProjectModel.ApproverId)},\r\n" +
                                      $"{nameof(ProjectModel.ApproverName)},\r\n" +
                                      $"{nameof(ProjectModel.LogoContent)}\r\n" +
                                      $"&$skip={skip}\r\n&$top={top}");

        // The filter text is appended exactly as passed, without escaping, so it must already be a
        // valid OData expression.
        if (!string.IsNullOrWhiteSpace(filter))
            query.Append($"&$filter={filter}");

        // When orderby is null, empty or whitespace, results are sorted by Name ascending.
        if (!string.IsNullOrWhiteSpace(orderby))
            query.Append($"&$orderby={orderby}");
        else
            query.Append($"&$orderby={nameof(ProjectModel.Name)} asc");

        return await _httpClient.GetItemsAsync<ProjectModel>(query.ToString(), "Проект").ConfigureAwait(false);
    }

    /// <summary>
    /// The short list adds ApproverId to Id and Name, so callers get each project's approver
    /// without fetching the full model.
    /// </summary>
    public Task<ApiResponseModel<ODataResponceModel<ProjectShortModel>>> GetItemsShortAsync(string defaultFilter = "")
    {
        return _httpClient.GetItemsDictionaryAsync<ProjectShortModel>("odata/ProjectsOdata",
                                                                      $"{nameof(ProjectShortModel.Id)}," +
                                                                      $"{nameof(ProjectShortModel.Name)}," +
                                                                      $"{nameof(ProjectShortModel.ApproverId)}",
                                                                      nameof(ProjectShortModel.Name),
                                                                      "Проект",
                                                                      defaultFilter);
    }

    public async Task<ApiResponseModel<ProjectModel>> SetLogoAsync(ProjectSetLogoCommand model)
    {
        var result = new ApiResponseModel<ProjectModel>();

        // Ids of zero or less are rejected before any request, returning IsSuccessStatus false
        // with an error message.
        if (model.Id <= 0)
        {
            result.ResultInfo = new ApiResponseInfoModel
            {
                Title = $"Установка логотипа",
                Message = $"Ошибка установки логотипа"
            };
            return result;
        }

        try
        {
            // On success only a confirmation message is set. The body is not read, so EntityResult
            // stays unset even though the return type carries a ProjectModel.
            var apiResult = await _httpClient.PutAsJsonAsync("Projects/SetLogo", model).ConfigureAwait(false);

            if (apiResult.IsSuccessStatusCode)
            {
                result.IsSuccessStatus = true;
                result.ResultInfo = new ApiResponseInfoModel
                {
                    Title = $"Установка логотипа",
                    Message = $"Логотип установлен"
                };
            }
            else
            {
                result.ResultInfo = await apiResult.GetErrorInfo($"Установка логотипа",
                                                                 $"Ошибка установки логотипа");
            }
        }
        catch (Exception e)
        {
            // The exception text, including its stack trace from ToString, is appended to the
            // user-facing message.
            result.ResultInfo = new ApiResponseInfoModel
            {
                Title = $"Установка логотипа",
                Message = $"Ошибка установки логотипа {e}"
            };
        }

        return result;
    }

    public async Task<ApiResponseModel<ProjectModel>> SetExternalTaskTrackerParametersAsync(ProjectSetExternalTaskTrackerParametersCommand model)
    {
        var result = new ApiResponseModel<ProjectModel>();

        // This is the same guard as in SetLogoAsync: a non-positive id never reaches the server.
        if (model.Id <= 0)
        {
            result.ResultInfo = new ApiResponseInfoModel
            {
                Title = $"Установка параметров API",
                Message = $"Ошибка установки параметров API"
            };
            return result;
        }

        try
        {
            // As in SetLogoAsync, success is judged by the status code alone and no entity is read
            // back.
            var apiResult = await _httpClient.PutAsJsonAsync("Projects/ProjectSetExternalTaskTrackerParameters", model).ConfigureAwait(false);

            if (apiResult.IsSuccessStatusCode)
            {
                result.IsSuccessStatus = true;
                result.ResultInfo = new ApiResponseInfoModel
                {
                    Title = $"Установка параметров API",
                    Message = $"Параметры API установлены"
                };
            }
            else
            {
                result.ResultInfo = await apiResult.GetErrorInfo($"Установка параметров API",
                    $"Ошибка установки параметров API");
            }
        }
        catch (Exception e)
        {
            result.ResultInfo = new ApiResponseInfoModel
            {
                Title = $"Установка параметров API",
                Message = $"Ошибка установки параметров API {e}"
            };
        }

        return result;
    }

    /// <summary>
    /// This method and the two report methods below are thin POST wrappers. Each request type is
    /// handed to PostAsync, its matching Response type is the result, and all use the "Проект"
    /// label.
    /// </summary>
    public Task<ApiResponseModel<GetResourcePlanDataResponse>> GetResourcePlan(GetResourcePlanDataRequest request)
    {
        return _httpClient.PostAsync<GetResourcePlanDataRequest, GetResourcePlanDataResponse>(request,
                                                                                              "Projects/GetResourcePlan",
                                                                                              "Проект");
    }

    public Task<ApiResponseModel<GetTsCapacityDiagramDataResponse>> GetTsCapacityDiagramData(GetTsCapacityDiagramDataRequest request)
    {
        return _httpClient.PostAsync<GetTsCapacityDiagramDataRequest, GetTsCapacityDiagramDataResponse>(request,
                                                                                                        "Projects/GetTsCapacityDiagramData",
                                                                                                        "Проект");
    }
    
    public Task<ApiResponseModel<GetBudgetTsCapacityDiagramDataResponse>> GetBudgetTsCapacityDiagramData(GetBudgetTsCapacityDiagramDataRequest request)
    {
        return _httpClient.PostAsync<GetBudgetTsCapacityDiagramDataRequest, GetBudgetTsCapacityDiagramDataResponse>(request,
                                                                                                                    "Projects/GetBudgetTsCapacityDiagramData",
                                                                                                                    "Проект");
    }

    public async Task<ApiResponseModel<ProjectModel>> GetItemAsync(long id)
    {
        // Uses OData key syntax, e.g. id 42 becomes "odata/ProjectsOdata(42)".
        var query = $"odata/ProjectsOdata({id})";
        return await _httpClient.GetItemAsync<ProjectModel>(query, "Проект").ConfigureAwait(false);
    }
}
