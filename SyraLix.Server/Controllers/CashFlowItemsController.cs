/*
 * Cash flow item endpoints: editing, adjustment, scheduler data, profit and loss views at total,
 * activity, project and item level, and an Excel export; one class-level policy covers every
 * action.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using SyraLix.Shared.Constants;
using SyraLix.Shared.Models.CashFlowItems;

namespace SyraLix.Server.Controllers;

/// <summary>
/// Combined with the inherited Authorize, a caller must be signed in and satisfy this policy for
/// every action below.
/// </summary>
[Authorize(Policy = SystemPermissionConstants.CanViewCashFlow)]
public sealed class CashFlowItemsController : ApiControllerBase
{
    [HttpPost("Create")]
    public Task<CashFlowItemModel> Create(CashFlowItemCreateCommand command) => Send(command);

    [HttpPost("Update")]
    public Task<CashFlowItemModel> Update(CashFlowItemUpdateCommand command) => Send(command);

    [HttpDelete("Delete/{id:long}")]
    public Task<long> Delete(long id) => Send(new CashFlowItemDeleteCommand { Id = id });

    /// <summary>
    /// Takes an adjustment command and returns a single resulting item model.
    /// </summary>
    [HttpPost("Adjust")]
    public Task<CashFlowItemModel> Adjust(CashFlowItemsAdjustmentCommand command) => Send(command);

    [HttpPost("GetItemsForScheduler")]
    public Task<List<CashFlowItemSchedulerModel>> GetItemsForScheduler(CashFlowItemSchedulerRequest request) => Send(request);

    [HttpPost("GetProfitAndLossStatement")]
    public Task<CashFlowItemsGetProfitAndLossStatementDataResponse> GetProfitAndLossStatement(CashFlowItemsGetProfitAndLossStatementDataRequest request) => Send(request);

    /// <summary>
    /// The activity, project and item breakdowns share one response type and differ only in the
    /// request type sent to MediatR.
    /// </summary>
    [HttpPost("GetProfitAndLossStatementActivities")]
    public Task<CashFlowItemsGetProfitAndLossStatementLinesDataResponse> GetProfitAndLossStatementActivities(CashFlowItemsGetProfitAndLossStatementActivitiesDataRequest request) => Send(request);

    [HttpPost("GetProfitAndLossStatementProjects")]
    public Task<CashFlowItemsGetProfitAndLossStatementLinesDataResponse> GetProfitAndLossStatementProjects(CashFlowItemsGetProfitAndLossStatementProjectsDataRequest request) => Send(request);

    [HttpPost("GetProfitAndLossStatementItems")]
    public Task<CashFlowItemsGetProfitAndLossStatementLinesDataResponse> GetProfitAndLossStatementItems(CashFlowItemsGetProfitAndLossStatementItemsDataRequest request) => Send(request);

    /// <summary>
    /// The query yields the file bytes, sent back as an xlsx download named CashFlowItems.xlsx.
    /// </summary>
    [HttpPost("GetExcel")]
    public async Task<FileContentResult> GetExcel(CashFlowItemGetExcelQuery query)
        => File(await Send(query), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", "CashFlowItems.xlsx");
}
