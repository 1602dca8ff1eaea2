/*
 * Client-side gateway for cash flow activity records. Create and update post their command and get
 * the same command type back, and delete puts the id in the path. Two read methods build OData
 * queries: one is paged with a fixed set of columns, the other asks only for Id and Name. Every
 * call goes through extension methods on the injected HttpClient and passes the same label.
 */
using SyraLix.Shared.Models;
using SyraLix.Services.Shared.Extensions;
using System.Text;
using System.Net.Http.Json;
using SyraLix.Shared.Models.CashFlowActivities;

namespace SyraLix.Services.Shared.CashFlowActivities
{
    public sealed class CashFlowActivityService : ICashFlowActivityService
    {
        private readonly HttpClient _httpClient;
        public CashFlowActivityService(HttpClient httpClient) { _httpClient = httpClient; }

        public Task<ApiResponseModel<CashFlowActivityCreateCommand>> CreateAsync(CashFlowActivityCreateCommand model)
        {
            return _httpClient.PostAsync<CashFlowActivityCreateCommand, CashFlowActivityCreateCommand>(model, ApiPath.CashFlowActivity.Create, "Статья ДДС");
        }
        public Task<ApiResponseModel<CashFlowActivityModel>> DeleteAsync(long id)
        {
            // The id is the last path segment under the plain controller route, not the OData
            // route; for id 7 the path is {ControllerName}/{Delete}/7.
            return _httpClient.DeleteAsync<CashFlowActivityModel>($"{ApiPath.CashFlowActivity.ControllerName}/{ApiPath.CashFlowActivity.Delete}/{id}", "Статья ДДС");
        }
        public async Task<ApiResponseModel<ODataResponceModel<CashFlowActivityModel>>> GetItemsAsync(int skip, int top, string filter, string orderby)
        {

            // Always requests a total count and five fixed columns, with skip and top written into
            // the text; the verbatim literal keeps its line breaks and indentation in the query as
            // written.
            StringBuilder by = new StringBuilder($"{ApiPath.ODataPath}/{ApiPath.CashFlowActivity.ControllerODataName}?" +
            @"
            $count=true
            &$select=
                " + nameof(CashFlowActivityModel.Id) + @",
                " + nameof(CashFlowActivityModel.Name) + @",
                " + nameof(CashFlowActivityModel.Description) + @",
                " + nameof(CashFlowActivityModel.IsIncome) + @",
                " + nameof(CashFlowActivityModel.IsAdjustment) + $@"
            &$skip={skip}
            &$top={top}");

            // Caller filter text is appended as given, and only when it is not blank.
            if (!string.IsNullOrWhiteSpace(filter))
            {
                by.Append($"&$filter={filter}");
            }
            // Without an explicit order, income activities come first, then names ascending; skip
            // 20, top 10 and no filter end the query with &$skip=20, &$top=10, then
            // &$orderby=IsIncome desc,Name asc.
            if (!string.IsNullOrWhiteSpace(orderby))
            {
                by.Append($"&$orderby={orderby}");
            }
            else
            {
                by.Append($"&$orderby={nameof(CashFlowActivityModel.IsIncome)} desc,{nameof(CashFlowActivityModel.Name)} asc");
            }

            return await _httpClient.GetItemsAsync<CashFlowActivityModel>(by.ToString(), "Статья ДДС").ConfigureAwait(false);

        }

        public Task<ApiResponseModel<CashFlowActivityUpdateCommand>> UpdateAsync(CashFlowActivityUpdateCommand model)
        {
            return _httpClient.PostAsync<CashFlowActivityUpdateCommand, CashFlowActivityUpdateCommand>(model, ApiPath.CashFlowActivity.Update, "Статья ДДС");
        }

        /// <summary>
        /// Passes Id,Name as the field list and Name as a separate field argument, optionally
        /// narrowed by defaultFilter, which defaults to an empty string.
        /// </summary>
        public Task<ApiResponseModel<ODataResponceModel<CashFlowActivityModel>>> GetItemsShortAsync(string defaultFilter = "")
        {
            return _httpClient.GetItemsDictionaryAsync<CashFlowActivityModel>(ApiPath.ODataPath + "/" + ApiPath.CashFlowActivity.ControllerODataName, nameof(CashFlowActivityModel.Id) + "," + nameof(CashFlowActivityModel.Name), nameof(CashFlowActivityModel.Name), "Статья ДДС", defaultFilter);
        }
    }
}
