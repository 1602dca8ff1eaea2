/*
 * Shows one side of the statement, income or outcome as chosen by IsIncome, as a paged Radzen data
 * list. Its rows are grouped by activity, project or item according to GroupKindId. LoadData takes
 * Radzen paging arguments and sends them to one of three loaders. Each loader builds the request
 * type for its grouping from the current parameters and stores the page of rows along with the
 * total count. When the parent passes new parameters, the list is reloaded so the rows follow the
 * new period, organizations or grouping.
 */
using SyraLix.Client.Services.CashFlowItems;
using SyraLix.Client.Services.Notifications;
using SyraLix.Shared.Models.CashFlowItems;
using Microsoft.AspNetCore.Components;
using Radzen;
using Radzen.Blazor;

namespace SyraLix.Client.Pages.CashFlowItems
{
    public class ProfitAndLossStatementLinesBase : ComponentBase
    {
        [Parameter]
        public DateTime Period { get; set; }

        [Parameter]
        public IEnumerable<long> Organizations { get; set; } = default!;

        [Parameter]
        public bool IsIncome { get; set; }

        [Parameter]
        public IEnumerable<(string monthName, int monthInt, int yearOfMonth)> Months { get; set; } = default!;

        /// <summary>
        /// Takes an int holding a ProfitAndLossStatementBase.GroupKind value; LoadData casts it
        /// back to choose a loader.
        /// </summary>
        [Parameter]
        public int GroupKindId { get; set; } = (int)ProfitAndLossStatementBase.GroupKind.Activity;

        [Inject]
        private IUINotificationService NotificationService { get; set; } = default!;

        [Inject]
        private ICashFlowItemWasmService CashFlowItemService { get; set; } = default!;
        /// <summary>
        /// Holds only the current page of rows; it stays null until the first load succeeds.
        /// </summary>
        protected List<CashFlowItemsProfitAndLossStatementLineData> Objects { get; set; } = default!;

        protected RadzenDataList<CashFlowItemsProfitAndLossStatementLineData> DataList { get; set; } = default!;

        /// <summary>
        /// The total number of rows on the server, as opposed to Objects.Count, which counts just
        /// the current page.
        /// </summary>
        protected int ObjectsCount { get; set; } = 0;

        protected bool IsLoading { get; private set; }

        /// <summary>
        /// The first parameter set comes before the data list reference exists, so there is nothing
        /// to reload then; later parameter changes trigger a reload.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            if (DataList is null)
            {
                return;
            }

            await DataList.Reload();
        }

        protected async Task LoadData(LoadDataArgs args)
        {
            // Any id outside the three enum values falls back to loading activities.
            switch ((ProfitAndLossStatementBase.GroupKind)GroupKindId)
            {
                case ProfitAndLossStatementBase.GroupKind.Activity:
                    await LoadActivities(args);
                    break;
                case ProfitAndLossStatementBase.GroupKind.Project:
                    await LoadProjects(args);
                    break;
                case ProfitAndLossStatementBase.GroupKind.Item:
                    await LoadItems(args);
                    break;
                default:
                    await LoadActivities(args);
                    break;
            }
        }

        private async Task LoadActivities(LoadDataArgs args)
        {
            IsLoading = true;

            // When the list supplies no paging values, Skip becomes 0 and Top becomes
            // ClientPagesConstants.DataGridTop.
            CashFlowItemsGetProfitAndLossStatementActivitiesDataRequest request = new()
            {
                StartYear = Period.Year,
                StartMonth = Period.Month,
                OrganizationIds = Organizations,
                IsIncome = IsIncome,
                Skip = args.Skip ?? 0,
                Top = args.Top ?? ClientPagesConstants.DataGridTop,
            };

            var response = await CashFlowItemService.GetProfitAndLossStatementActivitiesDataAsync(request).ConfigureAwait(false);

            // On failure Objects and ObjectsCount keep the previous page, and an error
            // notification is shown instead.
            if (response.IsSuccessStatus)
            {
                // The null-forgiving operators assume that a successful response always carries
                // data.
                Objects = response.EntityResult!.Data!;
                ObjectsCount = response.EntityResult!.Count;
            }
            else
            {
                NotificationService.SendError(response.ResultInfo.Title, response.ResultInfo.Message, 15000);
            }

            IsLoading = false;
        }

        private async Task LoadProjects(LoadDataArgs args)
        {
            IsLoading = true;

            // Same shape as the activities request, but a different request type and service call.
            var request = new CashFlowItemsGetProfitAndLossStatementProjectsDataRequest()
            {
                StartYear = Period.Year,
                StartMonth = Period.Month,
                OrganizationIds = Organizations,
                IsIncome = IsIncome,
                Skip = args.Skip ?? 0,
                Top = args.Top ?? ClientPagesConstants.DataGridTop,
            };

            var response = await CashFlowItemService.GetProfitAndLossStatementProjectsDataAsync(request).ConfigureAwait(false);

            if (response.IsSuccessStatus)
            {
                Objects = response.EntityResult!.Data!;
                ObjectsCount = response.EntityResult!.Count;
            }
            else
            {
                NotificationService.SendError(response.ResultInfo.Title, response.ResultInfo.Message, 15000);
            }

            IsLoading = false;
        }

        private async Task LoadItems(LoadDataArgs args)
        {
            IsLoading = true;

            // Here Top falls back to the literal 20 rather than ClientPagesConstants.DataGridTop.
            var request = new CashFlowItemsGetProfitAndLossStatementItemsDataRequest()
            {
                StartYear = Period.Year,
                StartMonth = Period.Month,
                OrganizationIds = Organizations,
                IsIncome = IsIncome,
                Skip = args.Skip ?? 0,
                Top = args.Top ?? 20
            };

            var response = await CashFlowItemService.GetProfitAndLossStatementItemsDataAsync(request).ConfigureAwait(false);

            if (response.IsSuccessStatus)
            {
                Objects = response.EntityResult!.Data!;
                ObjectsCount = response.EntityResult!.Count;
            }
            else
            {
                NotificationService.SendError(response.ResultInfo.Title, response.ResultInfo.Message, 15000);
            }

            IsLoading = false;
        }

        /// <summary>
        /// Sums every Amounts entry across all loaded rows with this ItemId, for example rows with
        /// [10, 20] and [5] give 35. It returns zero before the first load.
        /// </summary>
        protected decimal GetTotalAmountByActivity(long id)
        {
            if (Objects is null)
            {
                return decimal.Zero;
            }

            return Objects.Where(a => a.ItemId == id).SelectMany(a => a.Amounts).Sum(a => a.Amount);
        }
    }
}
