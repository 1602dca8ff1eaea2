/*
 * Wraps two production-calendar endpoints around one injected HttpClient. One method posts a
 * command that generates a year of data and returns a bool result. The other posts a query and
 * returns scheduler items. Both pass the same label string to the PostAsync extension.
 */
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.BusinessCalendarItems;
using SyraLix.Services.Shared.Extensions;

namespace SyraLix.Services.Shared.BusinessCalendarItems
{
    public class BusinessCalendarItemService : IBusinessCalendarItemService
    {
        /// <summary>
        /// Used by both calls; the class holds no other state.
        /// </summary>
        private readonly HttpClient _httpClient;
        public BusinessCalendarItemService(HttpClient httpClient) { _httpClient = httpClient; }


        public Task<ApiResponseModel<bool>> GenerateDataForYearAsync(BusinessCalendarItemGenerateDataForYearCommand command)
        {
            return _httpClient.PostAsync<BusinessCalendarItemGenerateDataForYearCommand, bool>(command, ApiPath.BusinessCalendar.GenerateDataForYear, "Производственный календарь");
        }
        public Task<ApiResponseModel<List<BusinessCalendarItemSchedulerModel>>> GetItemsForScheduler(BusinessCalendarItemGetSchedulerDataQuery query)
        {
            return _httpClient.PostAsync<BusinessCalendarItemGetSchedulerDataQuery, List<BusinessCalendarItemSchedulerModel>>(query, ApiPath.BusinessCalendar.GetItemsForScheduler, "Производственный календарь");
        }
    }
}
