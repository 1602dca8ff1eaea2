/*
 * Shows time sheets in a Radzen scheduler limited to a single month view, with a loading indicator
 * placed above it while IsLoading is true. Entries come from Appointments. The scheduler calls
 * back into the page: LoadData when it needs data, OnSlotRender while drawing each day cell,
 * OnSlotSelect for a click on a day and OnAppointmentSelect for a click on an entry. The scheduler
 * instance is kept in the scheduler field.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Configuration;
using Radzen;
using Radzen.Blazor;
using System.Security.Claims;

namespace SyraLix.Client.Pages.TimeSheets
{
    public class TimeSheetsCalendar : TimeSheetsCalendarBase
    {
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // The Loading indicator does not replace the scheduler: both render, so the calendar
            // stays in the tree and keeps its state while data loads.
            if (IsLoading)
            {
                __builder.OpenComponent<global::SyraLix.Client.Shared.Loading>(0);
                __builder.CloseComponent();
            }
            __builder.OpenComponent<global::Radzen.Blazor.RadzenScheduler<global::SyraLix.Shared.Models.TimeSheets.TimeSheetSchedulerModel>>(1);
            __builder.AddComponentParameter(2, "style", "height: 768px;");
            __builder.AddComponentParameter(3, "Data", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<global::SyraLix.Shared.Models.TimeSheets.TimeSheetSchedulerModel>>(Appointments));
            // Start and end both map to TimeSheetDate, so every entry is a zero-length item shown
            // in its day's cell.
            __builder.AddComponentParameter(4, "StartProperty", "TimeSheetDate");
            __builder.AddComponentParameter(5, "EndProperty", "TimeSheetDate");
            __builder.AddComponentParameter(6, "TextProperty", "Text");
            // SlotRender takes a plain Action rather than an EventCallback, so OnSlotRender runs
            // synchronously while cells are drawn and does not trigger a re-render of this page.
            __builder.AddComponentParameter(7, "SlotRender", (new global::System.Action<global::Radzen.SchedulerSlotRenderEventArgs>(OnSlotRender)));
            // Index 0 selects the first view, and the month view is the only one declared.
            __builder.AddComponentParameter(8, "SelectedIndex", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(0));
            __builder.AddComponentParameter(9, "TodayText", "Сегодня");
            // LoadData and both select callbacks use this page as receiver, so the page re-renders
            // after each handler finishes.
            __builder.AddComponentParameter(10, "LoadData", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<SchedulerLoadDataEventArgs>>(
                Microsoft.AspNetCore.Components.EventCallback.Factory.Create<SchedulerLoadDataEventArgs>(this, LoadData)));
            __builder.AddComponentParameter(11, "SlotSelect", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<SchedulerSlotSelectEventArgs>>(
                Microsoft.AspNetCore.Components.EventCallback.Factory.Create<SchedulerSlotSelectEventArgs>(this, OnSlotSelect)));
            __builder.AddComponentParameter(12, "AppointmentSelect", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::Radzen.SchedulerAppointmentSelectEventArgs<global::SyraLix.Shared.Models.TimeSheets.TimeSheetSchedulerModel>>>(
                Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Radzen.SchedulerAppointmentSelectEventArgs<global::SyraLix.Shared.Models.TimeSheets.TimeSheetSchedulerModel>>(this, OnAppointmentSelect)));
            __builder.AddAttribute(13, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
            {
                __builder2.OpenComponent<global::Radzen.Blazor.RadzenMonthView>(14);
                __builder2.AddComponentParameter(15, "Text", "Месяц");
                __builder2.CloseComponent();
            }
            ));
            // Assigned when the scheduler instance is created, and null before the first render.
            __builder.AddComponentReferenceCapture(16, (__value) => {
                scheduler = (global::Radzen.Blazor.RadzenScheduler<SyraLix.Shared.Models.TimeSheets.TimeSheetSchedulerModel>)__value;
            }
            );
            __builder.CloseComponent();
        }
    }
}
