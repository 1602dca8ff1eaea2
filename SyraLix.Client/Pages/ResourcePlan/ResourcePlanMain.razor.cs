/*
 * Holds the resource-plan page's selected month and its project and user filters. The month is
 * always kept as the first day of a month, and DaysOfMonth is recomputed from it whenever it
 * changes. The page starts on the current month by the local clock. The change handlers replace
 * the whole selection list each time.
 */
using SyraLix.Client.Services.Notifications;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.FeatureManagement;
using Radzen;
using System.ComponentModel.DataAnnotations;
using SyraLix.Services.Shared.Users;
using Microsoft.AspNetCore.Authorization;
using SyraLix.Client.Pages.Components;
using Extensions;

namespace SyraLix.Client.Pages.ResourcePlan;

public class ResourcePlanMainBase : ComponentBase
{
    #region Variables

    protected DateTime Period { get; set; }
    protected IEnumerable<(int DayNumber, string DayOfWeek ,int Year, int Month)> DaysOfMonth { get; private set; }

    protected bool IsLoading { get; private set; }

    protected List<long> SelectedProjects { get; set; } = [];
    protected List<string> SelectedUsers { get; set; } = [];

    #endregion Variables

    #region Override methods

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        SetPeriod(new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1));
    }

    #endregion Override methods

    #region Inner Methods

    /// <summary>
    /// Any day picked is moved to the first of its month, so the 17th of a month becomes the 1st.
    /// </summary>
    protected async Task PeriodChanged(DateTime args)
    {
        SetPeriod(new DateTime(args.Year, args.Month, 1));
    }

    /// <summary>
    /// Assigns the list that was passed in, so later changes made to that list show up here too.
    /// </summary>
    protected void SelectedProjectsChanged(List<long> values)
    {
        SelectedProjects = values;
    }

    protected void SelectedUsersChanged(List<string> values)
    {
        SelectedUsers = values;
    }

    /// <summary>
    /// Keeps Period and DaysOfMonth set together, so both always describe the same month.
    /// </summary>
    private void SetPeriod(DateTime startDate)
    {
        Period = new DateTime(startDate.Year, startDate.Month, 1);
        DaysOfMonth = DateTimeExtensions.DaysOfMonth(Period.Year, Period.Month);
         
    }
    #endregion Inner Methods
}
