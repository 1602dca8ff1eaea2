/*
 * Wraps two notice endpoints of the backend API behind the injected HttpClient and returns every
 * outcome as an ApiResponseModel instead of letting HTTP errors or exceptions escape. ReadAsync
 * checks its id list locally and then sends the command as a JSON PUT. UnreadCountAsync GETs the
 * notices root and reads the body as a plain integer. Each method leaves IsSuccessStatus false
 * unless the server answers with a success status, and reports problems through ResultInfo.
 */
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.Notices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace SyraLix.Services.Shared.Notices;

public sealed class NoticeService : INoticeService
{
    /// <summary>
    /// Both methods use this client; relative paths such as "Notices/Read" resolve only if the
    /// supplied client has a base address.
    /// </summary>
    private readonly HttpClient _httpClient;

    public NoticeService(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public async Task<ApiResponseModel<List<long>>> ReadAsync(NoticeReadCommand model)
    {
        var result = new ApiResponseModel<List<long>>();

        // An empty id list returns at once with IsSuccessStatus false and a validation message, so
        // no request is sent.
        if (!model.NoticeIds.Any())
        {
            result.ResultInfo = new ApiResponseInfoModel
            {
                Title = "При прочтении уведомления произошла ошибка",
                Message = "Необходимо указать идентификатор уведомления"
            };
            return result;
        }

        try
        {
            // Success is judged only by the status code. The response body is never read, so
            // EntityResult stays unset.
            var apiResult = await _httpClient.PutAsJsonAsync("Notices/Read", model).ConfigureAwait(false);

            if (apiResult.IsSuccessStatusCode)
            {
                result.IsSuccessStatus = true;
            }
            else
            {
                result.ResultInfo = await apiResult.GetErrorInfo("Прочтение уведомления",
                                                                 $"При прочтении уведомления произошла ошибка");
            }
        }
        catch (Exception e)
        {
            // Exceptions such as connection failures end up in ResultInfo, with the full exception
            // text from ToString appended to the message.
            result.ResultInfo = new ApiResponseInfoModel
            {
                Title = "Прочтение уведомления",
                Message = $"При прочтении уведомления произошла ошибка {e}"
            };
        }

        return result;
    }

    public async Task<ApiResponseModel<int>> UnreadCountAsync()
    {
        var result = new ApiResponseModel<int>();

        try
        {
            var apiResult = await _httpClient.GetAsync("Notices");

            if (apiResult.IsSuccessStatusCode)
            {
                result.IsSuccessStatus = true;
                // The body is parsed as a bare number, e.g. a body of "3" sets EntityResult to 3.
                if (int.TryParse(await apiResult.Content.ReadAsStringAsync(), out var count))
                {
                    result.EntityResult = count;
                }
            }
            else
            {
                result.ResultInfo = await apiResult.GetErrorInfo("Запрос непрочитанных уведомлений",
                                                                 $"При запросе непрочитанных уведомлений произошла ошибка");
            }
        }
        catch (Exception e)
        {
            result.ResultInfo = new ApiResponseInfoModel
            {
                Title = "Запрос непрочитанных уведомлений",
                Message = $"При запросе непрочитанных уведомлений произошла ошибка {e}"
            };
        }

        return result;
    }
}
