/*
 * Client-side gateway for cash flow records and the profit and loss reports built from them.
 * Create, update, adjust, the report reads and the scheduler read all post a request object
 * through the PostAsync extension on the injected HttpClient. Delete puts the id in a controller
 * path, while the single and paged reads build OData URLs. The three line-level profit and loss
 * methods share one response type and differ only in request type and endpoint. The scheduler and
 * adjustment calls pass their own label strings, and every other call passes one shared label.
 */
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.CashFlowItems;
using SyraLix.Services.Shared.Extensions;
using System.Text;
using System.Net.Http.Json;

namespace SyraLix.Services.Shared.CashFlowItems
{
    public class CashFlowItemService : ICashFlowItemService
    {
        private readonly HttpClient _httpClient;
        public CashFlowItemService(HttpClient httpClient) { _httpClient = httpClient; }

        /// <summary>
        /// Create returns the command type it sent, so the response is read back in the same shape.
        /// </summary>
        public Task<ApiResponseModel<CashFlowItemCreateCommand>> CreateAsync(CashFlowItemCreateCommand model)
        {
            return _httpClient.PostAsync<CashFlowItemCreateCommand, CashFlowItemCreateCommand>(model, ApiPath.CashFlowItem.Create, "Запись ДДС");
        }
        /// <summary>
        /// Profit and loss summary: both the request type and the response type are specific to
        /// this endpoint, unlike the three methods below.
        /// </summary>
        public Task<ApiResponseModel<CashFlowItemsGetProfitAndLossStatementDataResponse>> GetProfitAndLossStatementDataAsync(CashFlowItemsGetProfitAndLossStatementDataRequest request)
        {
            return _httpClient.PostAsync<CashFlowItemsGetProfitAndLossStatementDataRequest, CashFlowItemsGetProfitAndLossStatementDataResponse>(request, ApiPath.CashFlowItem.GetProfitAndLossStatement, "Запись ДДС");
        }
        /// <summary>
        /// The activities, projects and items breakdowns all return
        /// CashFlowItemsGetProfitAndLossStatementLinesDataResponse; only the request type and the
        /// ApiPath entry change between them.
        /// </summary>
        public Task<ApiResponseModel<CashFlowItemsGetProfitAndLossStatementLinesDataResponse>> GetProfitAndLossStatementActivitiesDataAsync(CashFlowItemsGetProfitAndLossStatementActivitiesDataRequest request)
        {
            return _httpClient.PostAsync<CashFlowItemsGetProfitAndLossStatementActivitiesDataRequest, CashFlowItemsGetProfitAndLossStatementLinesDataResponse>(request, ApiPath.CashFlowItem.GetProfitAndLossStatementActivities, "Запись ДДС");
        }
        public Task<ApiResponseModel<CashFlowItemsGetProfitAndLossStatementLinesDataResponse>> GetProfitAndLossStatementProjectsDataAsync(CashFlowItemsGetProfitAndLossStatementProjectsDataRequest request)
        {
            return _httpClient.PostAsync<CashFlowItemsGetProfitAndLossStatementProjectsDataRequest, CashFlowItemsGetProfitAndLossStatementLinesDataResponse>(request, ApiPath.CashFlowItem.GetProfitAndLossStatementProjects, "Запись ДДС");
        }
        public Task<ApiResponseModel<CashFlowItemsGetProfitAndLossStatementLinesDataResponse>> GetProfitAndLossStatementItemsDataAsync(CashFlowItemsGetProfitAndLossStatementItemsDataRequest request)
        {
            return _httpClient.PostAsync<CashFlowItemsGetProfitAndLossStatementItemsDataRequest, CashFlowItemsGetProfitAndLossStatementLinesDataResponse>(request, ApiPath.CashFlowItem.GetProfitAndLossStatementItems, "Запись ДДС");
        }
        /// <summary>
        /// Uses the plain controller route with the id as the last segment; id 7 gives
        /// {ControllerName}/{Delete}/7.
        /// </summary>
        public Task<ApiResponseModel<CashFlowItemModel>> DeleteAsync(long id)
        {
            return _httpClient.DeleteAsync<CashFlowItemModel>($"{ApiPath.CashFlowItem.ControllerName}/{ApiPath.CashFlowItem.Delete}/{id}", "Запись ДДС");
        }

        public async Task<ApiResponseModel<CashFlowItemModel>> GetItemAsync(long id)
        {
            // OData key syntax addresses one entity directly, so id 42 becomes
            // {ODataPath}/{ControllerODataName}(42) with no query options.
            string by = $"{ApiPath.ODataPath}/{ApiPath.CashFlowItem.ControllerODataName}({id})";

            return await _httpClient.GetItemAsync<CashFlowItemModel>(by, "Запись ДДС").ConfigureAwait(false);

        }
        public async Task<ApiResponseModel<ODataResponceModel<CashFlowItemModel>>> GetItemsAsync(int skip, int top, string filter, string orderby)
        {

            // Requests a total count and a fixed set of columns, including both the ids and the
            // names for project, subproject, organization and activity, plus the activity income
            // flag. ActivityIsIncome is the last column, so no comma follows it before skip. Each
            // piece is prefixed with CR LF, which stays in the query text as written.
            StringBuilder by = new StringBuilder($"{ApiPath.ODataPath}/{ApiPath.CashFlowItem.ControllerODataName}?" +
                                                 "\r\n$count=true" +
                                                 "\r\n&$select=" +
                                                 "\r\n" + nameof(CashFlowItemModel.Id) + "," +
                                                 "\r\n" + nameof(CashFlowItemModel.Name) + "," +
                                                 "\r\n" + nameof(CashFlowItemModel.Amount) + "," +
                                                 "\r\n" + nameof(CashFlowItemModel.PaymentDate) + "," +
                                                 "\r\n" + nameof(CashFlowItemModel.Priority) + "," +
                                                 "\r\n" + nameof(CashFlowItemModel.Status) + "," +

                                                 "\r\n" + nameof(CashFlowItemModel.ProjectId) + "," +
                                                 "\r\n" + nameof(CashFlowItemModel.ProjectName) + "," +
                                                 "\r\n" + nameof(CashFlowItemModel.SubProjectId) + "," +
                                                 "\r\n" + nameof(CashFlowItemModel.SubProjectName) + "," +
                                                 "\r\n" + nameof(CashFlowItemModel.OrganizationId) + "," +
                                                 "\r\n" + nameof(CashFlowItemModel.OrganizationName) + "," +
                                                 "\r\n" + nameof(CashFlowItemModel.CashFlowActivityId) + "," +
                                                 "\r\n" + nameof(CashFlowItemModel.ActivityName) + "," +
                                                 "\r\n" + nameof(CashFlowItemModel.ActivityIsIncome) +
                                                 "\r\n" + $"&$skip={skip}" +
                                                 "\r\n" + $"&$top={top}");

            // Caller filter text is appended unescaped, and only when it is not blank.
            if (!string.IsNullOrWhiteSpace(filter))
            {
                by.Append($"&$filter={filter}");
            }
            // Without an explicit order, rows sort by PaymentDate in OData's default ascending
            // direction; skip 0, top 50 and no filter end the query with &$skip=0, &$top=50, then
            // &$orderby=PaymentDate.
            if (!string.IsNullOrWhiteSpace(orderby))
            {
                by.Append($"&$orderby={orderby}");
            }
            else
            {
                by.Append($"&$orderby={nameof(CashFlowItemModel.PaymentDate)}");
            }

            return await _httpClient.GetItemsAsync<CashFlowItemModel>(by.ToString(), "Запись ДДС").ConfigureAwait(false);

        }

        /// <summary>
        /// Like create, update returns the command type it sent as its result.
        /// </summary>
        public Task<ApiResponseModel<CashFlowItemUpdateCommand>> UpdateAsync(CashFlowItemUpdateCommand model)
        {
            return _httpClient.PostAsync<CashFlowItemUpdateCommand, CashFlowItemUpdateCommand>(model, ApiPath.CashFlowItem.Update, "Запись ДДС");
        }
        /// <summary>
        /// Scheduler data is fetched by posting a request object rather than through an OData
        /// query, and it uses its own label.
        /// </summary>
        public Task<ApiResponseModel<List<CashFlowItemSchedulerModel>>> GetItemsForScheduler(CashFlowItemSchedulerRequest request)
        {
            return _httpClient.PostAsync<CashFlowItemSchedulerRequest, List<CashFlowItemSchedulerModel>>(request, ApiPath.CashFlowItem.GetItemsForScheduler, "Запрос данных для календаря");
        }
        /// <summary>
        /// Adjustment posts a command but returns a single cash flow record model, not the command.
        /// </summary>
        public Task<ApiResponseModel<CashFlowItemModel>> AdjustAsync(CashFlowItemsAdjustmentCommand command)
        {
            return _httpClient.PostAsync<CashFlowItemsAdjustmentCommand, CashFlowItemModel>(command, ApiPath.CashFlowItem.Adjust, "Корректировка остатка");
        }

    }
}
