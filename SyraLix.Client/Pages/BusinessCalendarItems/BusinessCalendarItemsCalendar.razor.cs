/*
 * Renders the business calendar as a month-only scheduler whose data comes from the base class.
 * The scheduler's LoadData callback fetches the items for the visible range into Appointments. The
 * slot and appointment render hooks color today and each day by its hours. The component reference
 * is stored in Scheduler after render.
 */
using SyraLix.Shared.Models.BusinessCalendarItems;
using Radzen;

namespace SyraLix.Client.Pages.BusinessCalendarItems;

public class BusinessCalendarItemsCalendar : BusinessCalendarItemsCalendarBase
{
    protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder1)
    {
        // The loading indicator is added above the scheduler, not in place of it, so the scheduler
        // stays mounted while data loads.
        if (IsLoading)
        {
            __builder1.OpenComponent<global::SyraLix.Client.Shared.Loading>(0);
            __builder1.CloseComponent();
        }

        __builder1.OpenComponent<global::Radzen.Blazor.RadzenScheduler<BusinessCalendarItemSchedulerModel>>(1);
        __builder1.AddComponentParameter(2, "style", "height: 768px;");
        __builder1.AddComponentParameter(3, "Data", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<BusinessCalendarItemSchedulerModel>>(@Appointments));
        // Start and end both read Date, so each item shows as a single point on its day rather
        // than as a span.
        __builder1.AddComponentParameter(4, "StartProperty", "Date");
        __builder1.AddComponentParameter(5, "EndProperty", "Date");
        __builder1.AddComponentParameter(6, "TextProperty", "Text");
        __builder1.AddComponentParameter(7, "SlotRender", new System.Action<SchedulerSlotRenderEventArgs>(OnSlotRender));
        __builder1.AddComponentParameter(8, "SelectedIndex", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(0));
        __builder1.AddComponentParameter(9, "TodayText", "Сегодня");
        // The scheduler raises this when its visible range changes, and the base handler replaces
        // Appointments for that range.
        __builder1.AddComponentParameter(10, "LoadData", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<SchedulerLoadDataEventArgs>(this, @LoadData));
        __builder1.AddComponentParameter(11, "AppointmentRender", new System.Action<SchedulerAppointmentRenderEventArgs<BusinessCalendarItemSchedulerModel>>(OnAppointmentRender));
        __builder1.AddAttribute(12, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
        {
            // Only a month view is declared, so SelectedIndex 0 always selects it.
            __builder2.OpenComponent<global::Radzen.Blazor.RadzenMonthView>(13);
            __builder2.AddComponentParameter(14, "Text", "Месяц");
            __builder2.CloseComponent();
        }));
        __builder1.AddComponentReferenceCapture(15, (object __value) => {
            Scheduler = (global::Radzen.Blazor.RadzenScheduler<BusinessCalendarItemSchedulerModel>)__value;
        }
        );
        __builder1.CloseComponent();
    }
}
