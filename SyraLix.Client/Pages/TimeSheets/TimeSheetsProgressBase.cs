/*
 * Fetches the signed-in user's hours for the month of Period. It keeps the calendar total in
 * TotalValue and the entered hours in Value for the arc gauge. The first load runs on
 * initialization. PeriodChanged stores the new period before reloading, so the query uses the new
 * month.
 */
using SyraLix.Client.Services.Notifications;
using SyraLix.Client.Services.Users;
using SyraLix.Services.Shared.TimeSheets;
using SyraLix.Shared.Models.TimeSheets;
using Microsoft.AspNetCore.Components;
using Radzen.Blazor;

namespace SyraLix.Client.Pages.TimeSheets;

/// <summary>
/// Часы текущего пользователя за месяц против часов производственного календаря.
/// </summary>
public class TimeSheetsProgressBase : ComponentBase
{
    [Inject] private ITimeSheetsAnaliticsService _timeSheetsAnaliticsService { get; set; }
    [Inject] private IUserWasmService _userService { get; set; }
    [Inject] private IUINotificationService _notificationService { get; set; }

    protected RadzenArcGauge Gauge { get; set; }

    /// <summary>
    /// Starts at today's date; only its Month and Year reach the query.
    /// </summary>
    protected DateOnly Period { get; set; } = DateOnly.FromDateTime(DateTime.Today);

    protected decimal TotalValue { get; set; }

    protected double Value { get; set; }

    protected override Task OnInitializedAsync() => LoadData();

    protected Task PeriodChanged(DateOnly period)
    {
        Period = period;
        return LoadData();
    }

    public async Task LoadData()
    {
        var response = await _timeSheetsAnaliticsService.GetTimeSheetProgressInMonth(new TimeSheetGetProgressInMonthQuery
        {
            Month = Period.Month,
            Year = Period.Year,
            UserId = await _userService.CurrentUserIdAsync()
        });

        // On a failed response TotalValue and Value keep the figures from the previous load.
        if (!response.IsSuccessStatus)
        {
            _notificationService.SendError(response.ResultInfo.Title, response.ResultInfo.Message);
            return;
        }

        TotalValue = response.EntityResult.TotalHours;
        Value = (double)response.EntityResult.AddedHours;
        StateHasChanged();
    }
}
