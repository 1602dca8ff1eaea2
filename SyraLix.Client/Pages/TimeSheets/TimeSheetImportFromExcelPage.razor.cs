/*
 * Dialog page that imports time sheets from an Excel file. Submit ignores its form argument and
 * sends a new model built from the page's FileName and FileContent properties. On success, it
 * shows the service's message and keeps a debug text of the per-row import results in
 * ImportResult. On failure, it shows the service's error. Cancel closes the dialog with false.
 */
using Extensions;
using SyraLix.Client.Services.Notifications;
using SyraLix.Client.Services.TimeSheets;
using SyraLix.Shared.Models.TimeSheets;
using Microsoft.AspNetCore.Components;
using Radzen;

namespace SyraLix.Client.Pages.TimeSheets;

public class TimeSheetImportFromExcelPageBase : ComponentBase
{
    [Inject] protected DialogService DlgService { get; set; }

    [Inject] private ITimeSheetWasmService TimeSheetService { get; set; }
    [Inject] private IUINotificationService NotificationService { get; set; }

    protected string FileName { get; set; }
    protected long? FileSize { get; set; }

    protected string FileContent { get; set; }

    protected string ImportResult { get; set; }

    public TimeSheetImportFileModel Model { get; set; }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        Model = new TimeSheetImportFileModel();
    }

    protected void Cancel()
    {
        // Passing false as the dialog result lets the caller tell a cancel apart from other
        // closes.
        DlgService.Close(false);
    }

    protected async Task Submit(TimeSheetImportFileModel arg)
    {
        // The arg parameter is not used. The import always uses the values held in FileName and
        // FileContent.
        var model = new TimeSheetImportFileModel()
        {
            FileName = FileName,
            FileContent = FileContent
        };

        var result = await TimeSheetService.ImportFromExcel(model).ConfigureAwait(false);
        if (result.IsSuccessStatus)
        {
            NotificationService.SendSuccess(result.ResultInfo.Title, result.ResultInfo.Message, 4000);
            // ImportResult holds the ToDebugString text of the returned ImportResults collection.
            ImportResult = result.EntityResult.ImportResults.ToDebugString();
        }
        else
        {
            NotificationService.SendError(result.ResultInfo.Title, result.ResultInfo.Message, 15000);
        }
    }
}
