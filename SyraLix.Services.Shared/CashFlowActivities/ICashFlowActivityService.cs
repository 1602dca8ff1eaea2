/*
 * Declares the contract for cash flow activities: create, update and delete, plus paged and short
 * listings returned as ODataResponceModel pages inside ApiResponseModel.
 */
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.CashFlowActivities;

namespace SyraLix.Services.Shared.CashFlowActivities;

public interface ICashFlowActivityService
{
    Task<ApiResponseModel<CashFlowActivityUpdateCommand>> UpdateAsync(CashFlowActivityUpdateCommand model);
    Task<ApiResponseModel<CashFlowActivityModel>> DeleteAsync(long id);
    Task<ApiResponseModel<CashFlowActivityCreateCommand>> CreateAsync(CashFlowActivityCreateCommand model);
    /// <summary>
    /// The skip, top, filter and orderby arguments are passed in as plain values, while
    /// GetItemsShortAsync takes only an optional filter that defaults to an empty string.
    /// </summary>
    Task<ApiResponseModel<ODataResponceModel<CashFlowActivityModel>>> GetItemsAsync(int skip, int top, string filter, string orderby);
    Task<ApiResponseModel<ODataResponceModel<CashFlowActivityModel>>> GetItemsShortAsync(string defaultFilter = "");
}
