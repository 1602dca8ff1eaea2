/*
 * Declares the contract for cash flow items. It covers create, update, delete, single and paged
 * reads, and scheduler data. It also covers an adjustment command and several profit and loss
 * statement queries, each answered through ApiResponseModel.
 */
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.CashFlowItems;

namespace SyraLix.Services.Shared.CashFlowItems;

public interface ICashFlowItemService
{
    Task<ApiResponseModel<CashFlowItemUpdateCommand>> UpdateAsync(CashFlowItemUpdateCommand model);
    Task<ApiResponseModel<CashFlowItemModel>> DeleteAsync(long id);
    Task<ApiResponseModel<CashFlowItemCreateCommand>> CreateAsync(CashFlowItemCreateCommand model);
    Task<ApiResponseModel<ODataResponceModel<CashFlowItemModel>>> GetItemsAsync(int skip, int top, string filter, string orderby);
    Task<ApiResponseModel<List<CashFlowItemSchedulerModel>>> GetItemsForScheduler(CashFlowItemSchedulerRequest request);
    /// <summary>
    /// Adjustment takes its own command type and, like delete and single fetch, answers with a
    /// CashFlowItemModel.
    /// </summary>
    Task<ApiResponseModel<CashFlowItemModel>> AdjustAsync(CashFlowItemsAdjustmentCommand command);
    Task<ApiResponseModel<CashFlowItemModel>> GetItemAsync(long id);
    /// <summary>
    /// The statement query returns its own response type, while the three queries below share
    /// CashFlowItemsGetProfitAndLossStatementLinesDataResponse.
    /// </summary>
    Task<ApiResponseModel<CashFlowItemsGetProfitAndLossStatementDataResponse>> GetProfitAndLossStatementDataAsync(CashFlowItemsGetProfitAndLossStatementDataRequest request);
    /// <summary>
    /// The activities, projects and items variants differ only in their request type; all three
    /// yield the same lines response shape.
    /// </summary>
    Task<ApiResponseModel<CashFlowItemsGetProfitAndLossStatementLinesDataResponse>> GetProfitAndLossStatementActivitiesDataAsync(CashFlowItemsGetProfitAndLossStatementActivitiesDataRequest request);
    Task<ApiResponseModel<CashFlowItemsGetProfitAndLossStatementLinesDataResponse>> GetProfitAndLossStatementProjectsDataAsync(CashFlowItemsGetProfitAndLossStatementProjectsDataRequest request);
    Task<ApiResponseModel<CashFlowItemsGetProfitAndLossStatementLinesDataResponse>> GetProfitAndLossStatementItemsDataAsync(CashFlowItemsGetProfitAndLossStatementItemsDataRequest request);
}
