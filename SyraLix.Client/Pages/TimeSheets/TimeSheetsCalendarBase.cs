/*
 * Calendar page showing the current user's logged hours in a scheduler. The scheduler calls
 * LoadData with its visible range, and the returned items become Appointments with their hours as
 * display text. Slot rendering tints today and weekends. Clicking a slot or an appointment opens
 * the time sheet entry dialog for that date, then reloads the scheduler, which runs LoadData
 * again.
 */
using SyraLix.Client.Services.Notifications;
using SyraLix.Client.Services.Users;
using SyraLix.Services.Shared.TimeSheets;
using SyraLix.Shared.Models.TimeSheets;
using Microsoft.AspNetCore.Components;
using Radzen;
using Radzen.Blazor;

namespace SyraLix.Client.Pages.TimeSheets;

public class TimeSheetsCalendarBase : ComponentBase
{
    [Inject] private ITimeSheetsAnaliticsService _timeSheetsAnaliticsService { get; set; }
    [Inject] private IUserWasmService _userService { get; set; }
    [Inject] private IUINotificationService _notificationService { get; set; }
    [Inject] protected DialogService _dialogService { get; set; }

    protected RadzenScheduler<TimeSheetSchedulerModel> scheduler;

    protected string CurrentUserId { get; set; }
    protected bool IsLoading { get; set; }

    protected IEnumerable<TimeSheetSchedulerModel> Appointments { get; set; }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }

    protected void OnSlotRender(SchedulerSlotRenderEventArgs args)
    {
        // выделим сегодняшний день цветом
        if (args.Start.Date == DateTime.Today)
        {
            args.Attributes["style"] = "background: rgba(255,220,40,.2);";
        }

        else if (args.Start.Date.DayOfWeek == DayOfWeek.Saturday || args.Start.Date.DayOfWeek == DayOfWeek.Sunday)
        {
            args.Attributes["style"] = "background-color: #dadad88f;";
        }
    }

    protected async Task LoadData(SchedulerLoadDataEventArgs args)
    {
        if (args is null)
            return;

        IsLoading = true;

        // The user id is fetched again on every load, and only that user's entries are requested
        // for the scheduler's start and end.
        CurrentUserId = await _userService.CurrentUserIdAsync();
        var userIds = new List<string>() { CurrentUserId };

        var result = await _timeSheetsAnaliticsService
            .GetItemsForScheduler(args.Start, args.End, userIds);

        if (result.IsSuccessStatus)
        {
            result.EntityResult.ForEach(er =>
            {
                // The scheduler shows Text, so each item's text is set to its hours value as a
                // string.
                er.Text = er.Hours.ToString();
            });
            Appointments = result.EntityResult;
        }
        else
        {
            // On failure, Appointments keeps the previous range's items.
            _notificationService.SendError(result.ResultInfo.Title, result.ResultInfo.Message, 15000);
        }

        IsLoading = false;
    }

    protected async Task OnSlotSelect(SchedulerSlotSelectEventArgs args)
    {
        await OnCellSelect(args.Start);
    }

    protected async Task OnAppointmentSelect(SchedulerAppointmentSelectEventArgs<TimeSheetSchedulerModel> args)
    {
        await OnCellSelect(args.Start);
    }

    private async Task OnCellSelect(DateTime cellDate)
    {
        // OpenAsync completes only when the dialog closes. The chosen cell date is passed as the
        // dialog's TimeSheetDate parameter.
        await _dialogService.OpenAsync<TimeSheetAdd>("Добавление ТШ",
                new Dictionary<string, object> { { "TimeSheetDate", cellDate } },
                new DialogOptions { Width = "600px", Height = "400px", Resizable = true, Draggable = true });

        // Reloading after the dialog closes makes the scheduler call LoadData again, so a newly
        // added entry appears.
        await scheduler.Reload();
    }
}
