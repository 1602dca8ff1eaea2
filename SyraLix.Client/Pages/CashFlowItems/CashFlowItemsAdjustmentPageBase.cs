/*
 * Lets the user adjust a cash-flow balance from a dialog. The dialog date arrives as a parameter
 * and is copied into a new command when the component initializes. On submit, the command is
 * checked for an organization and then sent to the cash-flow service. The outcome is reported
 * through notifications, and the dialog is closed with true only on success.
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
    public class CashFlowItemsAdjustmentPageBase : ComponentBase
    {
        [Inject]
        private IUINotificationService NotificationService { get; set; }
        [Inject]
        private ICashFlowItemWasmService CashFlowItemSrv { get; set; }

        [Inject]
        protected DialogService DlgService { get; set; }

        [Parameter]
        public DateTime AdjustmentDate { get; set; }

        public CashFlowItemsAdjustmentCommand Model { get; set; }

        protected bool IsLoading { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // The command is created once, so the date passed in when the dialog opens becomes its
            // starting date.
            Model = new()
            {
                AdjustmentDate = AdjustmentDate,
            };
            await base.OnInitializedAsync();
        }

        protected async Task Submit(CashFlowItemsAdjustmentCommand model)
        {
            if (model == null)
            {
                return;
            }
            // An id of zero or below means no organization was chosen, so the user sees a
            // 15-second error and no request is sent.
            if (model.OrganizationId <= 0)
            {
                NotificationService.SendError($"Корректировка остатка", $"Необходимо выбрать организацию", 15000);
                return;
            }
            try
            {
                var apiResult = await CashFlowItemSrv.AdjustAsync(model);
                if (apiResult.IsSuccessStatus)
                {
                    NotificationService.SendSuccess(apiResult.ResultInfo.Title, apiResult.ResultInfo.Message, 4000);

                    // Closing with true lets the code that opened the dialog tell a completed
                    // adjustment from a cancelled one.
                    DlgService.Close(true);
                }
                else
                {
                    NotificationService.SendError($"Корректировка остатка", $"{apiResult.ResultInfo.Message}", 15000);
                }
            }
            catch (Exception exc)
            {
                // The full exception text is shown to the user, not just its message.
                NotificationService.SendError($"Корректировка остатка", exc.ToString(), 15000);
            }
        }
    }
}
