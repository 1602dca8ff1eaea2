/*
 * Time sheet endpoints: editing and copying entries, bulk approval and rejection, external task
 * lookup, monthly progress, file import and an Excel export.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using SyraLix.Shared.Constants;
using SyraLix.Shared.Models.TimeSheets;

namespace SyraLix.Server.Controllers;

public sealed class TimeSheetsController : ApiControllerBase
{
    /// <summary>
    /// Create, Update, Delete and Copy carry no policy, so any signed-in user reaches the handler.
    /// </summary>
    [HttpPost("Create")]
    public Task<TimeSheetModel> Create(TimeSheetCreateCommand command) => Send(command);

    [HttpPost("Update")]
    public Task<TimeSheetModel> Update(TimeSheetUpdateCommand command) => Send(command);

    [HttpDelete("Delete/{id:long}")]
    public Task<long> Delete(long id) => Send(new TimeSheetDeleteCommand { Id = id });

    [HttpPut("Copy")]
    public Task<TimeSheetModel> Copy(TimeSheetCopyCommand command) => Send(command);

    /// <summary>
    /// Approval and rejection need the approval policy and return a list of ids from the handler.
    /// </summary>
    [HttpPut("ApproveAll")]
    [Authorize(Policy = SystemPermissionConstants.CanApproveTimeSheets)]
    public Task<List<long>> ApproveAll(TimeSheetApproveCommand command) => Send(command);

    [HttpPut("RejectAll")]
    [Authorize(Policy = SystemPermissionConstants.CanApproveTimeSheets)]
    public Task<List<long>> RejectAll(TimeSheetRejectCommand command) => Send(command);

    [HttpPost("GetExternalTaskInfo")]
    public Task<List<ExternalTaskModel>> GetExternalTaskInfo(TimeSheetGetExternalTaskInfoQuery query) => Send(query);

    [HttpPost("GetTimeSheetProgressInMonth")]
    public Task<TimeSheetGetProgressInMonthResponse> GetTimeSheetProgressInMonth(TimeSheetGetProgressInMonthQuery query) => Send(query);

    /// <summary>
    /// The file model itself is the MediatR request, so it goes straight to its handler.
    /// </summary>
    [HttpPost("ImportFromFile")]
    public Task<TimeSheetImportResponseModel> ImportFromFile(TimeSheetImportFileModel model) => Send(model);

    /// <summary>
    /// The query yields the bytes, returned as an xlsx download named TimeSheets.xlsx.
    /// </summary>
    [HttpPost("GetExcel")]
    public async Task<FileContentResult> GetExcel(TimeSheetGetExcelQuery query)
        => File(await Send(query), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", "TimeSheets.xlsx");
}
