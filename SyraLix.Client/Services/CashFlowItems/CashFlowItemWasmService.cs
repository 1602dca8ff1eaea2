/*
 * Extends the shared cash-flow item service with an Excel export that runs in the browser. The
 * .NET side only builds the export URL and the file name, then hands them, together with the
 * filter model, to a JavaScript function.
 */
using System.Net.Http.Json;
using SyraLix.Client.Services.Notifications;
using SyraLix.Services.Shared.CashFlowItems;
using SyraLix.Shared.Models.CashFlowItems;
using Microsoft.JSInterop;
using Radzen;

namespace SyraLix.Client.Services.CashFlowItems;

/// <summary>
/// Сервис работы со статьями ДДС
/// </summary>
public sealed class CashFlowItemWasmService(HttpClient httpClient, IJSRuntime jsRuntime) : CashFlowItemService(httpClient), ICashFlowItemWasmService
{
    private readonly HttpClient _httpClient = httpClient;
    private readonly IJSRuntime _jsRuntime = jsRuntime;

    /// <summary>
    /// Выгрузка в Excel
    /// </summary>
    /// <param name="model">Модель фильтра</param>
    public async Task DownloadItemsAsync(CashFlowItemGetExcelQuery model)
    {
        string getExcelActionFullUrl = $"{_httpClient.BaseAddress}CashFlowItems/GetExcel";
        string fileName = "CashFlowItems.xlsx";

        // JS interop serializes the model to JSON for the script, and no file content comes back
        // to this method.
        await _jsRuntime.InvokeVoidAsync("triggerFileDownloadPost", fileName, getExcelActionFullUrl, model).ConfigureAwait(false);
    }
}
