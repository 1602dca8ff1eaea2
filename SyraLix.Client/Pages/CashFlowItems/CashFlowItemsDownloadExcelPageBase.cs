/*
 * Backs a dialog that requests an Excel export of cash-flow items. At initialization the query's
 * end date defaults to the last day of the current month. The organization picker updates
 * SelectedOrganizations, and Submit copies that selection into the query before asking the service
 * for the download.
 */
#region

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using SyraLix.Client.Services.CashFlowItems;
using SyraLix.Client.Services.Notifications;
using SyraLix.Shared.Models.CashFlowItems;
using Microsoft.JSInterop;
using Radzen;

#endregion

namespace SyraLix.Client.Pages.CashFlowItems
{
    public class CashFlowItemsDownloadExcelPageBase : ComponentBase
    {
        [Inject]
        private IUINotificationService NotificationService { get; set; }
        [Inject]
        private ICashFlowItemWasmService CashFlowItemService { get; set; }

        protected List<long> SelectedOrganizations { get; set; }

        public CashFlowItemGetExcelQuery Model { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // DaysInMonth picks the month's last day, so a 30-day month gives day 30 and a
            // leap-year February gives day 29.
            var endDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month));
            Model = new()
            {
                EndDate = endDate
            };
            await base.OnInitializedAsync();
        }

        protected async Task Submit(CashFlowItemGetExcelQuery model)
        {
            if (model == null)
            {
                return;
            }
            // The selection is copied into the query at submit time. Until the picker changes, it
            // is null and is sent as null.
            model.OrganizationIds = SelectedOrganizations;
            try
            {
                await CashFlowItemService.DownloadItemsAsync(model);
            }
            catch (Exception exc)
            {
                NotificationService.SendError($"Загрузка файла", exc.ToString(), 15000);
            }
        }

        /// <summary>
        /// An empty or non-list value becomes an empty list. Unlike the calendar, nothing is
        /// reloaded here.
        /// </summary>
        protected async Task OnChangeOrganization(object value)
        {
            if (value is List<long> ids && ids.Count > 0)
            {
                SelectedOrganizations = ids;

            }
            else
            {
                SelectedOrganizations = new List<long>();

            }
        }

    }
}
