/*
 * Supplies the calendar page's data and styling. LoadData asks the service for the items between
 * the scheduler's start and end, labels each with its hours and publishes them as Appointments. On
 * failure it shows an error notification and keeps the previous list. The two render hooks then
 * color today's slot and each item by its hours.
 */
using SyraLix.Client.Services.Notifications;
using SyraLix.Services.Shared.BusinessCalendarItems;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.BusinessCalendarItems;
using Microsoft.AspNetCore.Components;
using Radzen;
using Radzen.Blazor;

namespace SyraLix.Client.Pages.BusinessCalendarItems;

public class BusinessCalendarItemsCalendarBase : ComponentBase
{
    [Inject]
    private IBusinessCalendarItemService BusinessCalendarItemService { get; set; } = default!;

    [Inject]
    private IUINotificationService NotificationService { get; set; } = default!;

    protected RadzenScheduler<BusinessCalendarItemSchedulerModel> Scheduler;

    protected bool IsLoading { get; set; } = false;

    protected IEnumerable<BusinessCalendarItemSchedulerModel> Appointments { get; set; }

    protected async Task LoadData(SchedulerLoadDataEventArgs args)
    {
        if (args == null)
        {
            return;
        }

        IsLoading = true;

        var command = new BusinessCalendarItemGetSchedulerDataQuery
        {
            StartDate = args.Start,
            EndDate = args.End
        };

        var result = await BusinessCalendarItemService.GetItemsForScheduler(command);
        if (result.IsSuccessStatus)
        {
            // Text is the hours as a string, and it is empty for zero or fewer: 8 gives "8", while
            // 0 gives no label.
            result.EntityResult.ForEach(er => { er.Text = er.Hours > 0 ? er.Hours.ToString() : string.Empty; });
            Appointments = result.EntityResult;
        }
        else
        {
            NotificationService.SendError(result.ResultInfo.Title, result.ResultInfo.Message);
        }

        IsLoading = false;
    }

    protected void OnSlotRender(SchedulerSlotRenderEventArgs args)
    {
        if (args.Start.Date == DateTime.Today)
        {
            args.Attributes["style"] = "background: rgba(255,220,40,.2);";
        }
    }

    /// <summary>
    /// Hours 0 gives red, 8 keeps the default look, and any other value such as 4 or 7 gives yellow
    /// with black text. The two checks exclude each other, so neither style overwrites the other.
    /// </summary>
    protected void OnAppointmentRender(SchedulerAppointmentRenderEventArgs<BusinessCalendarItemSchedulerModel> args)
    {
        if (args.Data.Hours == 0)
        {
            args.Attributes["style"] = $"background: red";
        }

        if (args.Data.Hours != 8 && args.Data.Hours != 0)
        {
            args.Attributes["style"] = $"background: yellow; color: black";
        }
    }
}
