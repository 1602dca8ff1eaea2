/*
 * Extends the shared time sheet service with an Excel-query download and an Excel import that
 * returns an import response.
 */
using SyraLix.Services.Shared.TimeSheets;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.TimeSheets;

namespace SyraLix.Client.Services.TimeSheets
{
    public interface ITimeSheetWasmService : ITimeSheetService
    {
        Task DownloadTimeSheetsAsync(TimeSheetGetExcelQuery model);

        Task<ApiResponseModel<TimeSheetImportResponseModel>> ImportFromExcel(TimeSheetImportFileModel model);
    }
}
