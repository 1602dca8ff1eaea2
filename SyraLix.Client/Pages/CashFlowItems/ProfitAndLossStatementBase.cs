/*
 * Backs a profit and loss statement page. It keeps the chosen start month and the organization
 * filter, fetches totals from the cash flow item service, and gives the markup per-month and
 * overall income, outcome and balance lookups. Startup, a period change and an organization change
 * each update state first and then call LoadData. LoadData replaces Totals on success or shows an
 * error notification on failure. The lookup methods read only the last loaded Totals and return
 * zero until data has arrived.
 */
using Extensions;
using SyraLix.Client.Services.CashFlowItems;
using SyraLix.Client.Services.Notifications;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.CashFlowItems;
using Microsoft.AspNetCore.Components;

namespace SyraLix.Client.Pages.CashFlowItems
{
    public class ProfitAndLossStatementBase : ComponentBase
    {
        [Inject]
        private IUINotificationService NotificationService { get; set; } = default!;

        [Inject]
        private ICashFlowItemWasmService CashFlowItemService { get; set; } = default!;

        /// <summary>
        /// Held as an int that matches GroupKind's values (Activity 0, Project 1, Item 2), so it
        /// can be cast back to the enum.
        /// </summary>
        protected int GroupKindValue { get; set; } = (int)GroupKind.Activity;

        protected DateTime Period { get; set; }

        /// <summary>
        /// Left unassigned until OnChangeOrganization runs, so the first request sends whatever
        /// this holds at that point.
        /// </summary>
        protected List<long> SelectedOrganizations { get; set; } = default!;

        private CashFlowItemsGetProfitAndLossStatementDataResponse Totals { get; set; } = default!;

        protected bool IsLoading { get; private set; }

        /// <summary>
        /// The month tuples for the window that SetPeriod builds from Period, recomputed whenever
        /// the period changes.
        /// </summary>
        protected IEnumerable<(string monthName, int monthInt, int yearOfMonth)> Months { get; private set; } = default!;

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            // The statement starts in January of the current year.
            SetPeriod(new DateTime(DateTime.Now.Year, 1, 1));
            await LoadData();
        }

        protected async Task PeriodChanged(DateTime args)
        {
            // The day is reset to 1 so that Period always names the start of a month.
            SetPeriod(new DateTime(args.Year, args.Month, 1));
            await LoadData();

            return;
        }

        protected async Task OnChangeOrganization(object value)
        {
            // Anything other than a non-empty List<long>, null included, clears the filter to an
            // empty list; both branches reload.
            if (value is List<long> organizations && organizations.Count > 0)
            {
                SelectedOrganizations = organizations;
                await LoadData();
            }
            else
            {
                SelectedOrganizations = [];
                await LoadData();
            }
        }

        private async Task LoadData()
        {
            // On failure Totals keeps the previous result, so the page goes on showing the last
            // good figures.
            IsLoading = true;

            CashFlowItemsGetProfitAndLossStatementDataRequest request = new()
            {
                StartYear = Period.Year,
                StartMonth = Period.Month,
                OrganizationIds = SelectedOrganizations
            };

            ApiResponseModel<CashFlowItemsGetProfitAndLossStatementDataResponse> response = await CashFlowItemService.GetProfitAndLossStatementDataAsync(request).ConfigureAwait(false);

            if (response.IsSuccessStatus)
            {
                Totals = response.EntityResult;
            }
            else
            {
                NotificationService.SendError(response.ResultInfo.Title, response.ResultInfo.Message, 15000);
            }

            IsLoading = false;
        }

        private void SetPeriod(DateTime startDate)
        {
            Period = new DateTime(startDate.Year, startDate.Month, 1);
            // The window ends twelve months after Period, for example March 2024 to March 2025;
            // MonthsBetween decides which months in that range are listed.
            Months = Period.MonthsBetween(Period.AddMonths(12));
        }

        protected decimal GetBalance(int year, int month)
        {
            if (Totals?.Balances is null)
            {
                return decimal.Zero;
            }

            // A month with no balance row reads as zero.
            return Totals.Balances.FirstOrDefault(a => a.Month == month && a.Year == year)?.Amount ?? decimal.Zero;
        }

        protected decimal GetTotalBalance()
        {
            // The empty check matters because Last() throws on an empty sequence.
            if (Totals?.Balances is null || Totals?.Balances.Count == 0)
            {
                return decimal.Zero;
            }

            // This is the balance of the latest year and month, not a sum: rows for Jan 2024 at
            // 100 and Mar 2024 at 250 give 250.
            return Totals.Balances.OrderBy(b => b.Year).ThenBy(b => b.Month).Last().Amount;
        }

        protected decimal GetIncome(int year, int month)
        {
            if (Totals?.Data is null)
            {
                return decimal.Zero;
            }

            // Adds up every income row for that month, so several rows in one month are combined.
            return Totals.Data
                .Where(a => a.Month == month && a.Year == year && a.IsIncome)
                .Sum(a => a.Amount);
        }

        protected decimal GetTotalIncome()
        {
            if (Totals?.Data is null)
            {
                return decimal.Zero;
            }

            return Totals.Data
                .Where(a => a.IsIncome)
                .Sum(a => a.Amount);
        }

        protected decimal GetOutcome(int year, int month)
        {
            if (Totals?.Data is null)
            {
                return decimal.Zero;
            }

            // Outcome means rows with IsIncome false; amounts are summed with the sign they are
            // stored with.
            return Totals.Data
                .Where(a => a.Month == month && a.Year == year && !a.IsIncome)
                .Sum(a => a.Amount);
        }

        protected decimal GetTotalOutcome()
        {
            if (Totals?.Data is null)
            {
                return decimal.Zero;
            }

            return Totals.Data
                .Where(a => !a.IsIncome)
                .Sum(a => a.Amount);
        }

        protected void OnGroupKindChanged(int value)
        {
            // Only stores the choice and does not reload the totals here.
            GroupKindValue = value;
        }

        public enum GroupKind
        {
            Activity,
            Project,
            Item,
        }
    }
}
