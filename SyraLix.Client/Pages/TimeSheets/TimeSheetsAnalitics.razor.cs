/*
 * Renders a time-sheet analytics panel. The panel has filters for project, project stage, start
 * date and end date, plus a multi-select of users for anyone who is not a simple user, and a donut
 * chart of hours per activity sits below them. Every shown value comes from inherited members such
 * as SelectedProjectId, StartDate, Users and HoursByActivity. Every filter action is routed back
 * to OnChangeProject, OnChangeSubProject, OnChangeUser or FilterChanged. Each callback is created
 * with this page as receiver, so the page re-renders when a handler finishes, and whatever the
 * handler stored, such as new HoursByActivity, then appears in the chart.
 */
using SyraLix.Client.Pages.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Configuration;
using Microsoft.FeatureManagement;
using Radzen;
using Radzen.Blazor;
using System.Text.Json;

namespace SyraLix.Client.Pages.TimeSheets
{
    public class TimeSheetsAnalitics : TimeSheetsAnaliticsBase
    {
        /// <summary>
        /// Builds the whole tree on every render. The integer given to each Open/Add call is a
        /// sequence number that Blazor's diffing uses to match frames between renders, so each must
        /// stay unique and unchanged, including those inside the conditional users block.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // The panel is neither collapsible nor collapsed, so the filters and chart are always
            // visible.
            __builder.OpenComponent<global::Radzen.Blazor.RadzenPanel>(0);
            __builder.AddComponentParameter(1, "AllowCollapse", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
            __builder.AddComponentParameter(2, "Collapsed", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
            __builder.AddComponentParameter(3, "Style", "width: 100%; margin: 40px auto;");
            // The panel's body is passed as a render fragment with its own builder, so everything
            // below writes through __builder2.
            __builder.AddAttribute(4, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
            {
                // Layout is an outer row holding one full-width column. That column contains the
                // two filter rows, the optional users row and the chart container, and all of
                // these close together at the end.
                __builder2.OpenElement(5, "div");
                __builder2.AddAttribute(6, "class", "row");
                __builder2.OpenElement(7, "div");
                __builder2.AddAttribute(8, "class", "col-md-12");
                __builder2.OpenElement(9, "div");
                __builder2.AddAttribute(10, "class", "row");
                __builder2.OpenElement(11, "div");
                __builder2.AddAttribute(12, "class", "col-md-6");
                // Project picker loads its items from the ProjectsOdata route and reports a new
                // selection as a nullable id to OnChangeProject. SelectedObjectId flows one way
                // from SelectedProjectId, so that member only changes when page code sets it.
                __builder2.OpenComponent<global::SyraLix.Client.Pages.Components.DictionaryDropDownDataGrid>(13);
                __builder2.AddComponentParameter(14, "EntityName", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("Проект"));
                __builder2.AddComponentParameter(15, "ObjectODataServiceRoute", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("ProjectsOdata"));
                __builder2.AddComponentParameter(16, "SelectedObjectIdChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<long?>>(
                    Microsoft.AspNetCore.Components.EventCallback.Factory.Create<long?>(this, async (long? args) => await OnChangeProject(args))));
                __builder2.AddComponentParameter(17, "SelectedObjectId", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<long?>(SelectedProjectId));
                // ProjectsDefaultFilter is called again on every render, so the grid always
                // receives the filter built from the page's current state.
                __builder2.AddComponentParameter(18, "DefaultFilter", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(ProjectsDefaultFilter()));
                __builder2.CloseComponent();
                __builder2.CloseElement();
                __builder2.AddMarkupContent(19, "\r\n                    ");
                __builder2.OpenElement(20, "div");
                __builder2.AddAttribute(21, "class", "col-md-6");
                // Start date is two-way bound: ValueChanged stores the picked date in StartDate,
                // and ValueExpression identifies that member as the bound field. The separate
                // Change callback discards its argument and calls FilterChanged, which therefore
                // reads the period from the page's own members.
                __builder2.OpenComponent<global::Radzen.Blazor.RadzenDatePicker<global::System.DateTime>>(22);
                __builder2.AddComponentParameter(23, "Placeholder", "Начало периода");
                __builder2.AddComponentParameter(24, "DateFormat", "dd.MM.yyyy");
                __builder2.AddComponentParameter(25, "Style", "width: 100%;");
                __builder2.AddComponentParameter(26, "Name", "StartDate");
                __builder2.AddComponentParameter(27, "Change", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.DateTime?>(this, async (System.DateTime? args) => await FilterChanged()));
                __builder2.AddComponentParameter(28, "Value", StartDate);
                __builder2.AddComponentParameter(29, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.DateTime>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => StartDate = __value, StartDate)));
                __builder2.AddComponentParameter(30, "ValueExpression", (global::System.Linq.Expressions.Expression<global::System.Func<global::System.DateTime>>)(() => StartDate));
                __builder2.CloseComponent();
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.AddMarkupContent(31, "\r\n                ");
                __builder2.OpenElement(32, "div");
                __builder2.AddAttribute(33, "class", "row");
                __builder2.OpenElement(34, "div");
                __builder2.AddAttribute(35, "class", "col-md-6");
                // Stage picker works like the project picker but uses the SubProjectsOdata route,
                // OnChangeSubProject and SubProjectsDefaultFilter. That filter is also recomputed
                // on each render.
                __builder2.OpenComponent<global::SyraLix.Client.Pages.Components.DictionaryDropDownDataGrid>(36);
                __builder2.AddComponentParameter(37, "EntityName", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("Этап проекта"));
                __builder2.AddComponentParameter(38, "ObjectODataServiceRoute", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("SubProjectsOdata"));
                __builder2.AddComponentParameter(39, "SelectedObjectIdChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<long?>>(
                    Microsoft.AspNetCore.Components.EventCallback.Factory.Create<long?>(this, async (long? args) => await OnChangeSubProject(args))));
                __builder2.AddComponentParameter(40, "SelectedObjectId", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<long?>(SelectedSubProjectId));
                __builder2.AddComponentParameter(41, "DefaultFilter", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(SubProjectsDefaultFilter()));
                // Stores the rendered grid instance in SubProjectsGrid. The field stays null until
                // this component is first rendered, so code that runs before then cannot use it.
                __builder2.AddComponentReferenceCapture(42, (__value) => {
                    SubProjectsGrid = (global::SyraLix.Client.Pages.Components.DictionaryDropDownDataGrid)__value;
                }
                );
                __builder2.CloseComponent();
                __builder2.CloseElement();
                __builder2.AddMarkupContent(43, "\r\n                    ");
                __builder2.OpenElement(44, "div");
                __builder2.AddAttribute(45, "class", "col-md-6");
                // End date is bound to EndDate exactly as the start date is bound to StartDate,
                // and it calls the same FilterChanged, so a change to either end of the period
                // goes through one handler.
                __builder2.OpenComponent<global::Radzen.Blazor.RadzenDatePicker<global::System.DateTime>>(46);
                __builder2.AddComponentParameter(47, "Placeholder", "Конец периода");
                __builder2.AddComponentParameter(48, "DateFormat", "dd.MM.yyyy");
                __builder2.AddComponentParameter(49, "Style", "width: 100%;");
                __builder2.AddComponentParameter(50, "Name", "EndDate");
                __builder2.AddComponentParameter(51, "Change", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.DateTime?>(this, async (System.DateTime? args) => await FilterChanged()));
                __builder2.AddComponentParameter(52, "Value", EndDate);
                __builder2.AddComponentParameter(53, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.DateTime>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => EndDate = __value, EndDate)));
                __builder2.AddComponentParameter(54, "ValueExpression", (global::System.Linq.Expressions.Expression<global::System.Func<global::System.DateTime>>)(() => EndDate));
                __builder2.CloseComponent();
                __builder2.CloseElement();
                __builder2.CloseElement();
                // The users row is rendered only while IsCurrentUserSimpleUser is false, and the
                // check is repeated on each render. Nothing here clears UserIds when the row
                // disappears, so it keeps its last selection.
                if (!IsCurrentUserSimpleUser)
                {
                    __builder2.OpenElement(55, "div");
                    __builder2.AddAttribute(56, "class", "row justify-content-md-center");
                    __builder2.OpenElement(57, "div");
                    __builder2.AddAttribute(58, "class", "col-md-auto");
                    // Multi-select whose values are the users' Id properties as strings and whose
                    // labels come from Name. Text search ignores case, and AllowClear lets the
                    // selection be emptied. ValueChanged stores the selection in UserIds, while
                    // Change hands OnChangeUser the raw selection as an object.
                    __builder2.OpenComponent<global::Radzen.Blazor.RadzenDropDown<global::System.Collections.Generic.IEnumerable<string>>>(59);
                    __builder2.AddComponentParameter(60, "AllowClear", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                    __builder2.AddComponentParameter(61, "AllowFiltering", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                    __builder2.AddComponentParameter(62, "FilterCaseSensitivity", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.FilterCaseSensitivity>(global::Radzen.FilterCaseSensitivity.CaseInsensitive));
                    __builder2.AddComponentParameter(63, "Multiple", true);
                    __builder2.AddComponentParameter(64, "Placeholder", "Пользователи...");
                    __builder2.AddComponentParameter(65, "Data", Users);
                    __builder2.AddComponentParameter(66, "TextProperty", "Name");
                    __builder2.AddComponentParameter(67, "ValueProperty", "Id");
                    __builder2.AddComponentParameter(68, "Class", "w-200");
                    __builder2.AddComponentParameter(69, "Change", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<object>(this, async (object args) => await OnChangeUser(args)));
                    __builder2.AddComponentParameter(70, "Value", UserIds);
                    __builder2.AddComponentParameter(71, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Collections.Generic.IEnumerable<string>>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => UserIds = __value, UserIds)));
                    __builder2.AddComponentParameter(72, "ValueExpression", (global::System.Linq.Expressions.Expression<global::System.Func<global::System.Collections.Generic.IEnumerable<string>>>)(() => UserIds));
                    __builder2.CloseComponent();
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                }
                // On large screens the chart column is half width and offset by a quarter, which
                // centres it. On small screens it spans the full width.
                __builder2.OpenElement(73, "div");
                __builder2.AddAttribute(74, "class", "container");
                __builder2.OpenElement(75, "div");
                __builder2.AddAttribute(76, "class", "row");
                __builder2.OpenElement(77, "div");
                __builder2.AddAttribute(78, "class", "col-sm-12 col-lg-6 offset-lg-3 my-5");
                __builder2.OpenComponent<global::Radzen.Blazor.RadzenChart>(79);
                __builder2.AddAttribute(80, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
                {
                    // The donut draws one slice per item of HoursByActivity, labelled by
                    // ActivityName and sized by TotalHours. Assigning a new HoursByActivity before
                    // a re-render is what redraws the chart.
                    __builder3.OpenComponent<global::Radzen.Blazor.RadzenDonutSeries<global::SyraLix.Shared.Models.TimeSheets.TimeSheetsHoursByActivityModel>>(81);
                    __builder3.AddComponentParameter(82, "Data", HoursByActivity);
                    __builder3.AddComponentParameter(83, "CategoryProperty", "ActivityName");
                    __builder3.AddComponentParameter(84, "ValueProperty", "TotalHours");
                    // Fixed caption in the donut's centre, reading "Hours by activity".
                    __builder3.AddComponentParameter(85, "TitleTemplate", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.AddMarkupContent(86, "<div class=\"rz-donut-content\"><div>Часы</div>\r\n                                            <div>по активности</div></div>");
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
                // These five closes end, in order, the chart column, its row, the container, the
                // full-width column and the outer row opened at the top. Dropping or reordering
                // one would mis-nest the tree.
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.CloseElement();
            }
            ));
            __builder.CloseComponent();
        }
    }
}
