/*
 * Declares the contract for business calendar items: generating data for a whole year from a
 * command, and returning items shaped for a scheduler view. Each result comes wrapped in
 * ApiResponseModel.
 */
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.BusinessCalendarItems;

namespace SyraLix.Services.Shared.BusinessCalendarItems;

public interface IBusinessCalendarItemService
{
    public Task<ApiResponseModel<bool>> GenerateDataForYearAsync(BusinessCalendarItemGenerateDataForYearCommand command);
    public Task<ApiResponseModel<List<BusinessCalendarItemSchedulerModel>>> GetItemsForScheduler(BusinessCalendarItemGetSchedulerDataQuery query);
}
