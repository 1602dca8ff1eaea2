/*
 * Client for time-sheet records on the backend API through one injected HttpClient; "ТШ" is the
 * label used in its messages. Reads use the OData TimeSheetsOdata set, fetching a single record by
 * key or a paged list with a fixed field list, a merged user/default filter and a default sort.
 * Approve, reject and copy are JSON PUTs with a local guard. They set the success flag and a
 * confirmation on a success status, use GetErrorInfo otherwise, and put the exception text in
 * ResultInfo when a call throws. Create, update and delete go through the shared extensions, and
 * the external task lookup is a JSON POST whose list body is read back.
 */
using System.Text;
using SyraLix.Services.Shared.Extensions;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.TimeSheets;
using System.Net.Http.Json;
using System.Linq;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SyraLix.Services.Shared.TimeSheets;

/// <inheritdoc cref="ITimeSheetService" />
public class TimeSheetService : ITimeSheetService
{
    /// <summary>
    /// Every method uses this client; its base address must be set for the relative paths to
    /// resolve.
    /// </summary>
    private readonly HttpClient _httpClient;

    public TimeSheetService(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public async Task<ApiResponseModel<TimeSheetModel>> GetItemAsync(long id)
    {
        var query = $"odata/TimeSheetsOdata({id})";
        // Key syntax puts the id in parentheses, e.g. id 15 requests "odata/TimeSheetsOdata(15)".
        return await _httpClient.GetItemAsync<TimeSheetModel>(query, "ТШ").ConfigureAwait(false);
    }

    public async Task<ApiResponseModel<TimeSheetApproveCommand>> ApproveAsync(TimeSheetApproveCommand model)
    {
        var result = new ApiResponseModel<TimeSheetApproveCommand>();

        // The null-conditional check covers both a null command and a null Ids collection. Either
        // of these, or an empty collection, returns IsSuccessStatus false with a validation
        // message and sends nothing.
        if (model?.Ids is null || !model.Ids.Any())
        {
            result.ResultInfo = new ApiResponseInfoModel
            {
                Title = "Ошибка утверждения ТШ",
                Message = $"Не выбрано ни одной записи для утверждения"
            };
            return result;
        }

        try
        {
            // The whole batch goes to TimeSheets/ApproveAll in one PUT. The result's
            // TimeSheetApproveCommand entity is never filled; only the flag and message are set.
            var apiResult = await _httpClient.PutAsJsonAsync("TimeSheets/ApproveAll", model).ConfigureAwait(false);

            if (apiResult.IsSuccessStatusCode)
            {
                result.IsSuccessStatus = true;
                result.ResultInfo = new ApiResponseInfoModel
                {
                    Title = "Утверждение ТШ",
                    Message = "ТШ утверждены"
                };
            }
            else
            {
                result.ResultInfo = await apiResult.GetErrorInfo("Утверждение ТШ",
                                                                 "Ошибка утверждения ТШ");
            }
        }
        catch (Exception e)
        {
            // Transport failures and other exceptions become ResultInfo carrying the full
            // exception text, so the caller gets a result object instead of an exception.
            result.ResultInfo = new ApiResponseInfoModel
            {
                Title = "Утверждение ТШ",
                Message = $"Ошибка утверждения ТШ {e}"
            };
        }

        return result;
    }

    public async Task<ApiResponseModel<TimeSheetRejectCommand>> RejectAsync(TimeSheetRejectCommand model)
    {
        var result = new ApiResponseModel<TimeSheetRejectCommand>();

        // This is the same guard as in ApproveAsync: a null command, null Ids or no ids all stop
        // before the request.
        if (model?.Ids is null || !model.Ids.Any())
        {
            result.ResultInfo = new ApiResponseInfoModel
            {
                Title = "Ошибка отклонения ТШ",
                Message = $"Не выбрано ни одной записи для отклонения"
            };
            return result;
        }

        try
        {
            // Rejection is likewise a single batch PUT to TimeSheets/RejectAll, judged by the
            // status code only.
            var apiResult = await _httpClient.PutAsJsonAsync("TimeSheets/RejectAll", model).ConfigureAwait(false);

            if (apiResult.IsSuccessStatusCode)
            {
                result.IsSuccessStatus = true;
                result.ResultInfo = new ApiResponseInfoModel
                {
                    Title = "Отклонение ТШ",
                    Message = "ТШ отклонены"
                };
            }
            else
            {
                result.ResultInfo = await apiResult.GetErrorInfo("Отклонение ТШ", "Ошибка отклонения ТШ");
            }
        }
        catch (Exception e)
        {
            result.ResultInfo = new ApiResponseInfoModel
            {
                Title = "Отклонение ТШ",
                Message = $"Ошибка отклонения ТШ {e}"
            };
        }

        return result;
    }

    public async Task<ApiResponseModel<TimeSheetCopyCommand>> CopyAsync(TimeSheetCopyCommand model)
    {
        var result = new ApiResponseModel<TimeSheetCopyCommand>();

        // Only the source record id is checked; a non-positive id returns an error result without
        // sending a request.
        if (model.Id <= 0)
        {
            result.ResultInfo = new ApiResponseInfoModel
            {
                Title = "Копирование ТШ",
                Message = "Ошибка копирования ТШ"
            };
            return result;
        }

        try
        {
            // The response body is not read, so the caller learns that the copy succeeded but does
            // not receive the new record.
            var apiResult = await _httpClient.PutAsJsonAsync("TimeSheets/Copy", model).ConfigureAwait(false);

            if (apiResult.IsSuccessStatusCode)
            {
                result.IsSuccessStatus = true;
                result.ResultInfo = new ApiResponseInfoModel
                {
                    Title = "Копирование ТШ",
                    Message = "Копия ТШ успешно создана"
                };
            }
            else
            {
                result.ResultInfo = await apiResult.GetErrorInfo("Копирование ТШ", "Ошибка копирования ТШ");
            }
        }
        catch (Exception e)
        {
            result.ResultInfo = new ApiResponseInfoModel
            {
                Title = "Копирование ТШ",
                Message = $"Ошибка копирования ТШ {e}"
            };
        }

        return result;
    }

    public Task<ApiResponseModel<TimeSheetCreateCommand>> CreateAsync(TimeSheetCreateCommand model)
    {
        // Create and Update both use the PostAsync extension and return the same command type that
        // was sent as their result type.
        return _httpClient.PostAsync<TimeSheetCreateCommand, TimeSheetCreateCommand>(model, "TimeSheets/Create", "ТШ");
    }

    public Task<ApiResponseModel<TimeSheetModel>> DeleteAsync(long id)
    {
        // The id goes into the path, e.g. id 15 becomes "TimeSheets/Delete/15", and the generic
        // DeleteAsync extension takes TimeSheetModel as its result type.
        return _httpClient.DeleteAsync<TimeSheetModel>($"TimeSheets/Delete/{id}", "ТШ");
    }

    public async Task<ApiResponseModel<ODataResponceModel<TimeSheetModel>>> GetItemsAsync(int skip, int top, string filter, string orderby, string defaultFilter = "")
    {
        // The query has the same shape as ProjectService.GetItemsAsync: $count=true for the total,
        // a fixed $select of the listed fields, then $skip and $top, with literal CR/LF pairs
        // inside the string.
        var query = new StringBuilder($"odata/TimeSheetsOdata?\r\n" +
                                      $"$count=true\r\n" +
                                      $"&$select=\r\n" +
                                      $"{nameof(TimeSheetModel.Id)},\r\n" +
                                      $"{nameof(TimeSheetModel.CreatedDate)},\r\n" +
                                      $"{nameof(TimeSheetModel.TimeSheetDate)},\r\n" +
                                      $"{nameof(TimeSheetModel.AuthorId)},\r\n" +
                                      $"{nameof(TimeSheetModel.AuthorName)},\r\n" +
                                      $"{nameof(TimeSheetModel.ProjectId)},\r\n" +
                                      $"{nameof(TimeSheetModel.ProjectName)},\r\n" +
                                      $"{nameof(TimeSheetModel.ProjectApproverId)},\r\n" +
                                      $"{nameof(TimeSheetModel.SubProjectId)},\r\n" +
                                      $"{nameof(TimeSheetModel.SubProjectName)},\r\n" +
                                      $"{nameof(TimeSheetModel.ActivityId)},\r\n" +
                                      $"{nameof(TimeSheetModel.ActivityName)},\r\n" +
                                      $"{nameof(TimeSheetModel.Description)},\r\n" +
                                      $"{nameof(TimeSheetModel.Status)},\r\n" +
                                      $"{nameof(TimeSheetModel.Hours)},\r\n" +
                                      $"{nameof(TimeSheetModel.ExternalTaskId)},\r\n" +
                                      $"{nameof(TimeSheetModel.ExternalTaskUrl)}\r\n" +
                                      $"&$skip={skip}\r\n&$top={top}");

        // Filter merging has three outcomes: the user filter alone, the user filter joined with
        // defaultFilter by "and", or defaultFilter alone. When both are blank, no $filter is
        // added.
        if (!string.IsNullOrWhiteSpace(filter))
        {
            // The user filter is URL-escaped and wrapped in parentheses, so an "or" inside it
            // cannot bind to the appended default. For example, filter "Hours gt 2" with
            // defaultFilter "AuthorId eq 5" gives "&$filter=(Hours%20gt%202) and AuthorId eq 5".
            query.Append($"&$filter=({Uri.EscapeDataString(filter)})");

            if (!string.IsNullOrWhiteSpace(defaultFilter))
            {
                // defaultFilter is appended without escaping, so it must already be a valid OData
                // expression.
                query.Append($" and {defaultFilter}");
            }
        }
        else if (!string.IsNullOrWhiteSpace(defaultFilter))
        {
            // With no user filter, defaultFilter becomes the whole $filter, also unescaped and
            // without parentheses.
            query.Append($"&$filter={defaultFilter}");
        }

        // Without an explicit ordering, the newest TimeSheetDate comes first.
        if (!string.IsNullOrWhiteSpace(orderby))
            query.Append($"&$orderby={orderby}");
        else
            query.Append($"&$orderby={nameof(TimeSheetModel.TimeSheetDate)} desc");

        return await _httpClient.GetItemsAsync<TimeSheetModel>(query.ToString(), "ТШ").ConfigureAwait(false);
    }

    public Task<ApiResponseModel<TimeSheetUpdateCommand>> UpdateAsync(TimeSheetUpdateCommand model)
    {
        return _httpClient.PostAsync<TimeSheetUpdateCommand, TimeSheetUpdateCommand>(model, "TimeSheets/Update", "ТШ");
    }

    public async Task<ApiResponseModel<List<ExternalTaskModel>>> GetExternalTaskInfoAsync(TimeSheetGetExternalTaskInfoQuery query)
    {
        var result = new ApiResponseModel<List<ExternalTaskModel>>();

        // A positive ProjectId and a non-blank ExternalTaskId are both required. A null query is
        // also caught here, before any request.
        if (query is null || query.ProjectId <= 0 || string.IsNullOrWhiteSpace(query.ExternalTaskId))
        {
            result.ResultInfo = new ApiResponseInfoModel
            {
                Title   = "Ошибка запроса данных о задачах из внешних систем",
                Message = "Необходимо указать идентификатор проекта и номер задачи для поиска"
            };
            return result;
        }

        try
        {
            // The lookup is sent as a POST whose JSON body is the whole query object.
            var apiResult = await _httpClient.PostAsJsonAsync("TimeSheets/GetExternalTaskInfo", query);

            if (apiResult.IsSuccessStatusCode)
            {
                result.IsSuccessStatus = true;
                // The body is deserialized as a JSON array of ExternalTaskModel and becomes
                // EntityResult.
                result.EntityResult = await apiResult.Content.ReadFromJsonAsync<List<ExternalTaskModel>>();
            }
            else
            {
                result.ResultInfo = await apiResult.GetErrorInfo("Запрос данных о задачах из внешних систем",
                                                       "Ошибка запроса данных о задачах из внешних систем");
            }
        }
        catch (Exception e)
        {
            // Exceptions, including deserialization errors from the line above, are reported
            // through ResultInfo with the full exception text.
            result.ResultInfo = new ApiResponseInfoModel
            {
                Title   = "Запрос данных о задачах из внешних систем",
                Message = $"Ошибка запроса данных о задачах из внешних систем {e}"
            };
        }

        return result;
    }
}
