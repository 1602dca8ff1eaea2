/*
 * Drives a scheduler view of daily cash-flow totals. The scheduler asks for data through LoadData
 * for its visible range and the selected organizations. Each returned day is expanded into four
 * colored entries. Changing organizations, or closing the day-detail dialog opened by clicking a
 * slot or an entry, reloads the scheduler. SelectedOrganizations stays null until the first
 * organization change, and until then null is what the request sends.
 */
#region

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using SyraLix.Client.Services.CashFlowItems;
using SyraLix.Client.Services.Notifications;
using SyraLix.Shared.Extensions;
using SyraLix.Shared.Models.CashFlowItems;
using Radzen;
using Radzen.Blazor;

#endregion

namespace SyraLix.Client.Pages.CashFlowItems
{
    public class CashFlowItemsCalendarBase : ComponentBase
    {
        [Inject]
        private IUINotificationService NotificationService { get; set; }
        [Inject]
        private ICashFlowItemWasmService CashFlowItemService { get; set; }

        [Inject]
        protected DialogService DialogService { get; set; }

        protected IEnumerable<CashFlowItemSchedulerViewModel> Items { get; set; }

        protected RadzenScheduler<CashFlowItemSchedulerViewModel> Scheduler { get; set; }

        protected bool IsLoading { get; set; }
        protected List<long> SelectedOrganizations { get; set; }

        /// <summary>
        /// Both checks write the same "style" key. When today falls on a Saturday or Sunday, the
        /// weekend color replaces the today highlight.
        /// </summary>
        protected void OnSlotRender(SchedulerSlotRenderEventArgs args)
        {
            if (args.Start.Date == DateTime.Today)
            {
                args.Attributes["style"] = "background: rgba(255,220,40,.2);";
            }

            DayOfWeek day = args.Start.Date.DayOfWeek;

            if (day == DayOfWeek.Sunday || day == DayOfWeek.Saturday)
            {
                args.Attributes["style"] = "background-color: #dadad88f;";
            }
        }

        /// <summary>
        /// The scheduler calls this with its visible start and end dates. Items is replaced only
        /// when the call succeeds, so a failed call leaves the previous entries on screen.
        /// </summary>
        protected async Task LoadData(SchedulerLoadDataEventArgs args)
        {
            if (args == null)
            {
                return;
            }

            IsLoading = true;

            var request = new CashFlowItemSchedulerRequest
            {
                StartDate = args.Start,
                EndDate = args.End,
                OrganizationIds = SelectedOrganizations,
            };
            var apiResult = await CashFlowItemService.GetItemsForScheduler(request);
            if (apiResult.IsSuccessStatus)
            {
                Items = PrepareDataForCalendar(apiResult.EntityResult);
            }
            else
            {
                NotificationService.SendError(apiResult.ResultInfo.Title, apiResult.ResultInfo.Message, 15000);
            }
            IsLoading = false;
        }

        /// <summary>
        /// Colors come only from the sign of Amount: below zero is red, above zero is green, and
        /// exactly zero is gray. For example, an outcome entry of -500 is shown red.
        /// </summary>
        protected void OnItemRender(SchedulerAppointmentRenderEventArgs<CashFlowItemSchedulerViewModel> args)
        {
            if (args.Data.Amount < 0)
            {
                args.Attributes["style"] = "background: red";
            }
            else if (args.Data.Amount > 0)
            {
                args.Attributes["style"] = $"background: green";
            }
            else
            {
                args.Attributes["style"] = $"background: gray";
            }

        }

        /// <summary>
        /// Any value that is not a non-empty list of ids, including null, becomes an empty list.
        /// Both branches reload, so the scheduler is refetched whenever the selection changes.
        /// </summary>
        protected async Task OnChangeOrganization(object value)
        {
            if (value is List<long> ids && ids.Count > 0)
            {
                SelectedOrganizations = ids;
                await Scheduler.Reload();
            }
            else
            {
                SelectedOrganizations = new List<long>();
                await Scheduler.Reload();
            }
        }

        /// <summary>
        /// Clicking an empty slot and clicking an entry both open the same day dialog, using the
        /// slot or entry start date.
        /// </summary>
        protected async Task OnSlotSelect(SchedulerSlotSelectEventArgs args)
        {
            await OnCellSelect(args.Start);
        }

        protected async Task OnAppointmentSelect(SchedulerAppointmentSelectEventArgs<CashFlowItemSchedulerViewModel> args)
        {
            await OnCellSelect(args.Start);
        }

        /// <summary>
        /// OpenAsync completes when the list dialog closes. The reload then picks up any items
        /// added or edited inside the dialog for that date.
        /// </summary>
        private async Task OnCellSelect(DateTime cellDate)
        {
            await DialogService.OpenAsync<CashFlowItemsList>("",
                new Dictionary<string, object> { { "OpenedFromCalendarForDate", cellDate } },
                new DialogOptions { Width = "1000px", Height = "600px", Resizable = true, Draggable = true });

            await Scheduler.Reload();
        }

        /// <summary>
        /// Each server row for a day becomes four entries sharing its PaymentDate, in this order:
        /// opening balance, income, outcome and closing balance. Each entry carries its own amount
        /// and N2-formatted text, so three days produce twelve entries. A null or empty input gives
        /// an empty list.
        /// </summary>
        private IEnumerable<CashFlowItemSchedulerViewModel> PrepareDataForCalendar(List<CashFlowItemSchedulerModel> items)
        {
            List<CashFlowItemSchedulerViewModel> result = new List<CashFlowItemSchedulerViewModel>();

            if (items == null || items.Count == 0)
            {
                return result;
            }

            foreach (var item in items)
            {
                result.Add(new CashFlowItemSchedulerViewModel { Amount = item.DayBeginAmount, PaymentDate = item.PaymentDate, Text = $"Остаток на начало дня: {item.DayBeginAmount:N2}" });
                result.Add(new CashFlowItemSchedulerViewModel { Amount = item.IncomeAmount, PaymentDate = item.PaymentDate, Text = $"Доходы за день: {item.IncomeAmount:N2}" });
                result.Add(new CashFlowItemSchedulerViewModel { Amount = item.OutcomeAmount, PaymentDate = item.PaymentDate, Text = $"Расходы за день: {item.OutcomeAmount:N2}" });
                result.Add(new CashFlowItemSchedulerViewModel { Amount = item.Amount, PaymentDate = item.PaymentDate, Text = $"Остаток на конец дня: {item.Amount:N2}" });
            }
            return result;

        }
    }
}
