/*
 * Lets a user step a date back or forward by one month or one year, depending on Kind, and shows
 * the current period as a label. Each new value goes to the parent through OnChanged.
 */
using Microsoft.AspNetCore.Components;

namespace SyraLix.Client.Pages.Components;

public class DateSwitcherBase : ComponentBase
{
    [Parameter] public DateOnly Period { get; set; }
    [Parameter] public EventCallback<DateOnly> OnChanged { get; set; }
    [Parameter] public DateSwitcherKind Kind { get; set; }

    /// <summary>
    /// The month name and the digits follow the current culture, because ToString is given no
    /// culture.
    /// </summary>
    protected string GetPeriodName =>
        Kind == DateSwitcherKind.Month ?
            Period.ToString("MMMM yyyy") :
            Period.ToString("yyyy");

    protected async Task DecreaseMonth()
    {
        // Period is set here before the callback runs, so the label moves even if the parent never
        // passes the value back. AddMonths clamps the day, so day 31 becomes day 30 in a 30-day
        // month.
        Period = Kind == DateSwitcherKind.Month ?
            Period.AddMonths(-1) :
            Period.AddYears(-1);

        await OnChanged.InvokeAsync(Period);
    }


    protected async Task IncreaseMonth()
    {
        Period = Kind == DateSwitcherKind.Month ?
            Period.AddMonths(1) :
            Period.AddYears(1);

        await OnChanged.InvokeAsync(Period);
    }

    public enum DateSwitcherKind
    {
        Month = 0,
        Year = 1
    }
}
