/*
 * Adds two Excel operations to the shared timesheet service. Export works as a browser download:
 * the URL and a file name taken from the query type go to a JavaScript function. Import posts the
 * file model as JSON and reports a missing file, an error status or an exception through
 * ResultInfo instead of throwing.
 */
using SyraLix.Services.Shared.TimeSheets;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.TimeSheets;
using Microsoft.JSInterop;
using System.Net.Http.Headers;
using System.Net.Http.Json;

namespace SyraLix.Client.Services.TimeSheets;

/// <summary>
/// Сервис работы с ТШ
/// </summary>
public sealed class TimeSheetWasmService(HttpClient httpClient, IJSRuntime jsRuntime) : TimeSheetService(httpClient), ITimeSheetWasmService
{
    private readonly HttpClient _httpClient = httpClient;
    private readonly IJSRuntime _jsRuntime = jsRuntime;

    /// <summary>
    /// Выгрузка в Excel
    /// </summary>
    /// <param name="model">Модель фильтра</param>
    public async Task DownloadTimeSheetsAsync(TimeSheetGetExcelQuery model) 
    {
        string getExcelActionFullUrl = $"{_httpClient.BaseAddress}TimeSheets/GetExcel";
        string fileName = TimeSheetGetExcelQuery.ExcelFileName;
        
        await _jsRuntime.InvokeVoidAsync("triggerFileDownloadPost", fileName, getExcelActionFullUrl, model).ConfigureAwait(false);
    }

    /// <summary>
    /// Импорт из Excel
    /// </summary>
    /// <param name="model">Модель</param>
    public async Task<ApiResponseModel<TimeSheetImportResponseModel>> ImportFromExcel(TimeSheetImportFileModel model)
    {
        var result = new ApiResponseModel<TimeSheetImportResponseModel>();

        // A null file ends the call before any request is sent, and neither IsSuccessStatus nor
        // EntityResult is set.
        if (model.FileContent == null)
        {
            result.ResultInfo = new ApiResponseInfoModel
            {
                Title = "Импорт ТШ",
                Message = "Ошибка импорта ТШ"
            };

            return result;
        }

        try
        {
            // The whole model, file content included, is serialized into the JSON request body.
            HttpResponseMessage apiResult = await _httpClient.PostAsJsonAsync("TimeSheets/ImportFromFile", model).ConfigureAwait(false);
            if (apiResult.IsSuccessStatusCode)
            {
                result.IsSuccessStatus = true;

                var output = await apiResult.Content.ReadFromJsonAsync<TimeSheetImportResponseModel>();
                result.ResultInfo = new ApiResponseInfoModel
                {
                    Title = "Импорт ТШ",
                    Message = $"ТШ импортированы"
                };
                result.EntityResult = output;
            }
            else
            {
                // On a non-success status, the error info comes from the response via
                // ProblemDetail, which is given the import title and the default error message.
                result.ResultInfo = await ProblemDetail.GetErrorInfo(apiResult, "Импорт ТШ", "Ошибка импорта ТШ");
            }
        }
        catch (Exception ex)
        {
            // Any exception, including a network failure, is reported with the full exception text
            // appended to the message.
            result.ResultInfo = new ApiResponseInfoModel
            {
                Title = "Импорт ТШ",
                Message = $"Ошибка импорта ТШ {ex}"
            };
        }

        return result;
    }
}
