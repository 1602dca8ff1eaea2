/*
 * Wraps HttpClient calls to a JSON API so that each call returns an ApiResponseModel instead of
 * throwing. Every helper sends one request. On a success status it deserializes the body and sets
 * IsSuccessStatus to true. On a failure status it lets ProblemDetail.GetErrorInfo build ResultInfo
 * from the response. On any exception it puts the exception text into ResultInfo. The user-facing
 * Russian messages are built from objectTitle, so callers should check IsSuccessStatus before
 * reading EntityResult.
 */
using SyraLix.Shared.Models;
using System.Net.Http.Json;

namespace SyraLix.Services.Shared.Extensions;

public static class ApiCallExtensions
{
    /// <summary>
    /// POSTs model as JSON to apiRoute and reads the success body as TResult; its messages always
    /// describe an update of objectTitle.
    /// </summary>
    public async static Task<ApiResponseModel<TResult>> PostAsync<TModel, TResult>(this HttpClient httpClient, TModel model, string apiRoute, string objectTitle)
        where TModel : new()
        where TResult : new()
    {
        // Only the success branch sets IsSuccessStatus to true and fills EntityResult, so both
        // failure paths return with them untouched.
        ApiResponseModel<TResult> result = new();

        string actionText = $"Обновление объекта {objectTitle}";
        string actionErrorText = $"Ошибка обновления объекта {objectTitle}";
        string actionSuccessText = $"Объект {objectTitle} успешно обновлен";

        try
        {
            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // synchronization context.
            HttpResponseMessage response = await httpClient.PostAsJsonAsync(apiRoute, model).ConfigureAwait(false);
            if (response.IsSuccessStatusCode)
            {
                TResult returnModel = await response.Content.ReadFromJsonAsync<TResult>().ConfigureAwait(false);

                result.IsSuccessStatus = true;
                result.EntityResult = returnModel;
                result.ResultInfo = new() { Title = actionText, Message = actionSuccessText };
            }
            else
            {
                // On a non-success status the body is not read as TResult; the error description
                // comes from the response itself.
                result.ResultInfo = await ProblemDetail.GetErrorInfo(response, actionText, actionErrorText);
            }
        }
        catch (Exception exception)
        {
            // This catches transport errors and JSON deserialization failures alike. Interpolating
            // the exception uses its ToString, so the message includes the exception type and
            // stack trace.
            result.ResultInfo = new() { Title = actionText, Message = $"{actionErrorText} {exception}" };
        }

        return result;
    }

    /// <summary>
    /// Sends DELETE to apiRoute. On success it sets the flag and a success message but leaves
    /// EntityResult unfilled.
    /// </summary>
    public async static Task<ApiResponseModel<TModel>> DeleteAsync<TModel>(this HttpClient httpClient, string apiRoute, string objectTitle)
        where TModel : new()
    {
        ApiResponseModel<TModel> result = new();

        string actionText = $"Удаление объекта {objectTitle}";
        string actionErrorText = $"Ошибка удаления объекта {objectTitle}";
        string actionSuccessText = $"Объект {objectTitle} успешно удален";

        try
        {
            HttpResponseMessage response = await httpClient.DeleteAsync(apiRoute).ConfigureAwait(false);
            if (response.IsSuccessStatusCode)
            {
                // The success body must deserialize as an int; a body that does not throws here
                // and is reported through the catch branch as an error.
                int returnId = await response.Content.ReadFromJsonAsync<int>().ConfigureAwait(false);

                result.IsSuccessStatus = true;
                result.ResultInfo = new() { Title = actionText, Message = actionSuccessText };
            }
            else
            {
                result.ResultInfo = await ProblemDetail.GetErrorInfo(response, actionText, actionErrorText);
            }
        }
        catch (Exception exception)
        {
            result.ResultInfo = new() { Title = actionText, Message = $"{actionErrorText} {exception}" };
        }

        return result;
    }
    /// <summary>
    /// Expects query to be the full relative URI with any query options already in it, and parses
    /// the success body as one ODataResponceModel page.
    /// </summary>
    public async static Task<ApiResponseModel<ODataResponceModel<TModel>>> GetItemsAsync<TModel>(this HttpClient httpClient, string query, string objectTitle)
        where TModel : new()
    {
        ApiResponseModel<ODataResponceModel<TModel>> result = new();

        string actionText = $"Запрос данных объекта {objectTitle}";
        string actionErrorText = $"Ошибка запроса данных объекта {objectTitle}";

        try
        {
            HttpResponseMessage response = await httpClient.GetAsync(query).ConfigureAwait(false);
            if (response.IsSuccessStatusCode)
            {
                ODataResponceModel<TModel> returnModel = await response.Content.ReadFromJsonAsync<ODataResponceModel<TModel>>().ConfigureAwait(false);

                result.IsSuccessStatus = true;
                // Read helpers set no ResultInfo on success, so for them ResultInfo carries only
                // error details.
                result.EntityResult = returnModel;
            }
            else
            {
                result.ResultInfo = await ProblemDetail.GetErrorInfo(response, actionText, actionErrorText);
            }
        }
        catch (Exception exception)
        {
            result.ResultInfo = new() { Title = actionText, Message = $"{actionErrorText}: {exception}" };
        }

        return result;
    }

    /// <summary>
    /// Same flow as GetItemsAsync, but the success body is deserialized directly as a single
    /// TModel.
    /// </summary>
    public async static Task<ApiResponseModel<TModel>> GetItemAsync<TModel>(this HttpClient httpClient, string query, string objectTitle)
        where TModel : new()
    {
        ApiResponseModel<TModel> result = new();

        string actionText = $"Запрос данных объекта {objectTitle}";
        string actionErrorText = $"Ошибка запроса данных объекта {objectTitle}";

        try
        {
            HttpResponseMessage response = await httpClient.GetAsync(query).ConfigureAwait(false);
            if (response.IsSuccessStatusCode)
            {
                TModel returnModel = await response.Content.ReadFromJsonAsync<TModel>().ConfigureAwait(false);

                result.IsSuccessStatus = true;
                result.EntityResult = returnModel;
            }
            else
            {
                result.ResultInfo = await ProblemDetail.GetErrorInfo(response, actionText, actionErrorText);
            }
        }
        catch (Exception exception)
        {
            result.ResultInfo = new() { Title = actionText, Message = $"{actionErrorText}: {exception}" };
        }

        return result;
    }

    /// <summary>
    /// Builds a listing request from its parts. For example, route "api/x", fields "Id,Name", order
    /// "Name" and no filter give the $select=Id,Name and $orderby=Name segments only.
    /// </summary>
    public async static Task<ApiResponseModel<ODataResponceModel<TModel>>> GetItemsDictionaryAsync<TModel>(this HttpClient httpClient, string apiRoute, string fieldNamesCommaSeparated, string orderByFieldName, string objectTitle, string defaultFilter = "")
        where TModel : new()
    {
        ApiResponseModel<ODataResponceModel<TModel>> result = new();

        string actionText = $"Запрос данных объекта {objectTitle}";
        string actionErrorText = $"Ошибка запроса данных объекта {objectTitle}";

        // A null, empty or whitespace-only defaultFilter yields no $filter segment; any other
        // value is appended as given after &$filter=.
        var filter = (string.IsNullOrWhiteSpace(defaultFilter)) ? "" : $"&$filter={defaultFilter}";

        try
        {
            // The request string joins the route, the $select segment, the optional filter and the
            // $orderby segment, with CR LF pairs between them.
            HttpResponseMessage response = await httpClient.GetAsync($"{apiRoute}?\r\n$select={fieldNamesCommaSeparated}\r\n{filter}\r\n&$orderby={orderByFieldName}").ConfigureAwait(false);
            if (response.IsSuccessStatusCode)
            {
                ODataResponceModel<TModel> returnModel = await response.Content.ReadFromJsonAsync<ODataResponceModel<TModel>>().ConfigureAwait(false);

                result.IsSuccessStatus = true;
                result.EntityResult = returnModel;
            }
            else
            {
                result.ResultInfo = await ProblemDetail.GetErrorInfo(response, actionText, actionErrorText);
            }
        }
        catch (Exception exception)
        {
            result.ResultInfo = new() { Title = actionText, Message = $"{actionErrorText}: {exception}" };
        }


        return result;
    }
}
