/*
 * Renders the sub-project capacity page: an add button and an editable, server-paged grid of
 * SubProjectCapacityModel rows. The grid has employee, activity, hours-per-day and period columns
 * for everyone, plus price-per-hour, edit/save/cancel and delete columns for users who pass the
 * CanManageSubProjects policy. State and behaviour come from SubProjectCapacitiesListBase. The
 * markup reads Objects, Count, IsLoading, ObjectToInsert and ActivityDefaultFilter from it, and
 * routes clicks and grid events to its InsertRow, EditRow, SaveRow, CancelEdit, DeleteRow,
 * LoadData, OnUpdateRow and OnCreateRow. Edit templates write user input straight into the row's
 * model object through change callbacks. The grid and activity dropdown instances are handed back
 * through the Grid and ActivitiesGrid fields. Warning CS1591 (missing XML comments on public
 * members) is silenced for the class.
 */
#pragma warning disable 1591

namespace SyraLix.Client.Pages.SubProjectCapacities
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Microsoft.AspNetCore.Components;
    using Microsoft.JSInterop;
    using Radzen;
    using Radzen.Blazor;
    using System.Net.Http;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Components.Authorization;
    using Microsoft.AspNetCore.Components.Forms;
    using Microsoft.AspNetCore.Components.Routing;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.AspNetCore.Components.Web.Virtualization;
    using Microsoft.AspNetCore.Components.WebAssembly.Http;
    using Microsoft.Extensions.Configuration;
    using Microsoft.FeatureManagement;
    /// <summary>
    /// Derives from SubProjectCapacitiesListBase, which supplies every field, property and handler
    /// the render tree below reads or invokes; this class adds only the markup and keeps no state
    /// of its own.
    /// </summary>
    public class SubProjectCapacitiesList : SubProjectCapacitiesListBase
    {
        /// <summary>
        /// Describes the whole page as a render tree. Each integer passed with a frame is its
        /// sequence number. The renderer diffs successive renders by these fixed positions, so
        /// every number must stay unique and increase in source order within this method. Reusing
        /// or reordering one when the markup changes makes the diff pair the wrong frames. Child
        /// content is built in nested lambdas (__builder2, __builder3, __builder4). Each runs when
        /// its parent component renders that fragment, not when this method runs, so the values
        /// they read are those current at that later render.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // The add button sits inside an AuthorizeView bound to the CanManageSubProjects
            // policy, so users who fail the policy get no button at all rather than a disabled
            // one.
            __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Authorization.AuthorizeView>(0);
            __builder.AddComponentParameter(1, "Policy", "CanManageSubProjects");
            // The authentication state passed in as context is not read; the fragment only has to
            // exist so that its content appears for authorized users.
            __builder.AddAttribute(2, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<global::Microsoft.AspNetCore.Components.Authorization.AuthenticationState>)((context) => (__builder2) => {
                __builder2.OpenComponent<global::Radzen.Blazor.RadzenButton>(3);
                __builder2.AddComponentParameter(4, "Icon", "add_circle_outline");
                __builder2.AddComponentParameter(5, "style", "margin-bottom: 10px");
                __builder2.AddComponentParameter(6, "Text", "Добавить емкость");
                // Clicking calls the base InsertRow. Creating the callback with this as receiver
                // makes the page re-render after the handler completes, which is how the Disabled
                // state below catches up with a newly set ObjectToInsert.
                __builder2.AddComponentParameter(7, "Click", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, InsertRow)));
                // Disabled while ObjectToInsert is non-null, so a second new row cannot be started
                // until ObjectToInsert is null again; on first render with nothing pending the
                // button is enabled.
                __builder2.AddComponentParameter(8, "Disabled", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(ObjectToInsert != null));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
            // Whitespace text between the button and the grid; it keeps its own sequence number
            // like any other frame.
            __builder.AddMarkupContent(9, "\r\n");
            // The grid is fed page by page: Objects is the current page, Count is the total for
            // the pager, and LoadData is raised with the requested page, sort and filter. Objects
            // and Count therefore have to be updated together by LoadData, or the pager and the
            // rows disagree. With PageSize 20 and a Count of 45 there are three pages, the last
            // holding five rows.
            __builder.OpenComponent<global::SyraLix.Client.Pages.Components.RadzenDataGridEx<global::SyraLix.Shared.Models.SubProjectCapacities.SubProjectCapacityModel>>(10);
            __builder.AddComponentParameter(11, "PageSize", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(20));
            __builder.AddComponentParameter(12, "Data", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<global::SyraLix.Shared.Models.SubProjectCapacities.SubProjectCapacityModel>>(Objects));
            // RowUpdate and RowCreate hand a committed existing row and a committed new row to
            // OnUpdateRow and OnCreateRow respectively, each receiving the edited model object.
            __builder.AddComponentParameter(13, "RowUpdate", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::SyraLix.Shared.Models.SubProjectCapacities.SubProjectCapacityModel>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::SyraLix.Shared.Models.SubProjectCapacities.SubProjectCapacityModel>(this, OnUpdateRow)));
            __builder.AddComponentParameter(14, "RowCreate", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::SyraLix.Shared.Models.SubProjectCapacities.SubProjectCapacityModel>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::SyraLix.Shared.Models.SubProjectCapacities.SubProjectCapacityModel>(this, OnCreateRow)));
            // IsLoading is read at render time, so a change to it shows in the grid only on the
            // next render of this page.
            __builder.AddComponentParameter(15, "IsLoading", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(IsLoading));
            __builder.AddComponentParameter(16, "Count", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(Count));
            __builder.AddComponentParameter(17, "LoadData", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Radzen.LoadDataArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Radzen.LoadDataArgs>(this, LoadData)));
            // The Columns fragment holds the plain columns for every user, followed by a nested
            // AuthorizeView that contributes the price, edit and delete columns.
            __builder.AddAttribute(18, "Columns", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<global::Radzen.Blazor.RadzenDataGridColumn<global::SyraLix.Shared.Models.SubProjectCapacities.SubProjectCapacityModel>>(19);
                // Read mode shows and sorts by UserName, while the edit template below selects by
                // UserId; the selection callback sets UserId only and leaves UserName as it was.
                __builder2.AddComponentParameter(20, "Property", "UserName");
                __builder2.AddComponentParameter(21, "Title", "Сотрудник");
                __builder2.AddAttribute(22, "EditTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::SyraLix.Shared.Models.SubProjectCapacities.SubProjectCapacityModel>)((model) => (__builder3) => {
                    // Edit mode swaps the name for a user dropdown that queries the UsersOdata
                    // route and reports the chosen id as a string.
                    __builder3.OpenComponent<global::SyraLix.Client.Pages.Components.UserDropDownDataGrid>(23);
                    __builder3.AddComponentParameter(24, "EntityName", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("Пользователь"));
                    __builder3.AddComponentParameter(25, "ObjectODataServiceRoute", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("UsersOdata"));
                    // Selecting a user writes the string id straight into the row's model. The
                    // model is edited in place, so the new id is already on the object that
                    // SaveRow or CancelEdit later receives.
                    __builder3.AddComponentParameter(26, "SelectedObjectIdChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.String>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Action<System.String>>(args => { model.UserId = args; }))));
                    __builder3.AddComponentParameter(27, "SelectedObjectId", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(model.UserId));
                    __builder3.AddComponentParameter(28, "Name", "UserId");
                    __builder3.AddComponentParameter(29, "Required", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
                    // The row's current UserName is passed alongside SelectedObjectId as the
                    // dropdown's SelectedValue.
                    __builder3.AddComponentParameter(30, "SelectedValue", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(model?.UserName));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(31, "\r\n        ");
                __builder2.OpenComponent<global::Radzen.Blazor.RadzenDataGridColumn<global::SyraLix.Shared.Models.SubProjectCapacities.SubProjectCapacityModel>>(32);
                __builder2.AddComponentParameter(33, "Property", "ActivityName");
                __builder2.AddComponentParameter(34, "Title", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("Активность"));
                __builder2.AddAttribute(35, "EditTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::SyraLix.Shared.Models.SubProjectCapacities.SubProjectCapacityModel>)((model) => (__builder3) => {
                    // The activity dropdown queries the TimeSheetActivitiesOdata route and reports
                    // ids as nullable longs.
                    __builder3.OpenComponent<global::SyraLix.Client.Pages.Components.DictionaryDropDownDataGrid>(36);
                    __builder3.AddComponentParameter(37, "EntityName", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("Активность"));
                    __builder3.AddComponentParameter(38, "ObjectODataServiceRoute", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("TimeSheetActivitiesOdata"));
                    // A cleared selection arrives as null, and GetValueOrDefault turns it into 0,
                    // so ActivityId becomes 0 rather than null. Selecting the activity with id 17
                    // stores 17.
                    __builder3.AddComponentParameter(39, "SelectedObjectIdChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Nullable<System.Int64>>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Int64>>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Action<System.Nullable<System.Int64>>>(args => { model.ActivityId = args.GetValueOrDefault(); }))));
                    // ActivityDefaultFilter is read from the base class each time this template
                    // renders, so the dropdown receives whatever value it holds at that moment.
                    __builder3.AddComponentParameter(40, "DefaultFilter", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(ActivityDefaultFilter));
                    __builder3.AddComponentParameter(41, "SelectedObjectId", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int64>>(model.ActivityId));
                    __builder3.AddComponentParameter(42, "SelectedValue", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(model.ActivityName));
                    // Stores the dropdown instance in ActivitiesGrid so base-class code can reach
                    // it. The capture runs for each rendered edit template, so if several rows are
                    // in edit mode the field refers to whichever instance was captured last. It is
                    // not cleared when the row leaves edit mode; it is only overwritten by the
                    // next capture.
                    __builder3.AddComponentReferenceCapture(43, (__value) => {
                        ActivitiesGrid = (SyraLix.Client.Pages.Components.DictionaryDropDownDataGrid)__value;
                    }
                    );
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(44, "\r\n        ");
                __builder2.OpenComponent<global::Radzen.Blazor.RadzenDataGridColumn<global::SyraLix.Shared.Models.SubProjectCapacities.SubProjectCapacityModel>>(45);
                __builder2.AddComponentParameter(46, "Property", "HoursPerDay");
                __builder2.AddComponentParameter(47, "Title", "Часов в день");
                __builder2.AddAttribute(48, "EditTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::SyraLix.Shared.Models.SubProjectCapacities.SubProjectCapacityModel>)((model) => (__builder3) => {
                    // A local recreated on every render of the template and passed as Max, capping
                    // the hours editor at 8. Stepping up from 7.5 by 0.5 reaches exactly 8. No
                    // minimum is set.
                    int maxHoursPerDay = 8;
                    __builder3.OpenComponent<global::Radzen.Blazor.RadzenNumeric<global::System.Decimal>>(49);
                    __builder3.AddComponentParameter(50, "Placeholder", "0.0");
                    __builder3.AddComponentParameter(51, "Step", "0.5");
                    __builder3.AddComponentParameter(52, "Max", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Decimal>>(maxHoursPerDay));
                    __builder3.AddComponentParameter(53, "Class", "w-100");
                    // The Name HoursPerDay is what the RadzenRequiredValidator below refers to
                    // through its Component parameter; renaming one without the other detaches the
                    // validator from this editor.
                    __builder3.AddComponentParameter(54, "Name", "HoursPerDay");
                    __builder3.AddComponentParameter(55, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Decimal>(model.HoursPerDay));
                    // Two-way binding: ValueChanged writes each new value into model.HoursPerDay
                    // immediately, and ValueExpression identifies that property to the surrounding
                    // edit context for validation.
                    __builder3.AddComponentParameter(56, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Decimal>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Decimal>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => model.HoursPerDay = __value, model.HoursPerDay))));
                    __builder3.AddComponentParameter(57, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<System.Decimal>>>(() => model.HoursPerDay));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(58, "\r\n                ");
                    __builder3.OpenComponent<global::Radzen.Blazor.RadzenRequiredValidator>(59);
                    __builder3.AddComponentParameter(60, "Text", "Часов в день обязательно для заполнения");
                    __builder3.AddComponentParameter(61, "Component", "HoursPerDay");
                    // Popup true shows the required-field message as a popup next to the editor
                    // instead of inline.
                    __builder3.AddComponentParameter(62, "Popup", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(63, "\r\n        ");
                __builder2.OpenComponent<global::Radzen.Blazor.RadzenDataGridColumn<global::SyraLix.Shared.Models.SubProjectCapacities.SubProjectCapacityModel>>(64);
                __builder2.AddComponentParameter(65, "Property", "StartDate");
                __builder2.AddComponentParameter(66, "Title", "Период");
                // Read mode shows both dates on two lines in day.month.four-digit-year form, while
                // sorting uses StartDate only. StartDate and EndDate are nullable, and a null date
                // formats as empty text, leaving just the label.
                __builder2.AddAttribute(67, "Template", (global::Microsoft.AspNetCore.Components.RenderFragment<global::SyraLix.Shared.Models.SubProjectCapacities.SubProjectCapacityModel>)((model) => (__builder3) => {
                    __builder3.AddContent(68, $"Дата начала: {model.StartDate:dd.MM.yyyy}");
                    __builder3.AddMarkupContent(69, "\r\n                <br>\r\n                ");
                    __builder3.AddContent(70, $"Дата завершения: {model.EndDate:dd.MM.yyyy}.");
                }
                ));
                // The edit template stacks label/picker pairs vertically with a 1rem gap; each
                // label's Component matches its picker's Name, which ties the label to that input.
                __builder2.AddAttribute(71, "EditTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::SyraLix.Shared.Models.SubProjectCapacities.SubProjectCapacityModel>)((model) => (__builder3) => {
                    __builder3.OpenComponent<global::Radzen.Blazor.RadzenStack>(72);
                    __builder3.AddComponentParameter(73, "AlignItems", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.AlignItems>(global::Radzen.AlignItems.Start));
                    __builder3.AddComponentParameter(74, "Gap", "1rem");
                    __builder3.AddAttribute(75, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<global::Radzen.Blazor.RadzenLabel>(76);
                        __builder4.AddComponentParameter(77, "Text", "Дата начала");
                        __builder4.AddComponentParameter(78, "Component", "StartDate");
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(79, "\r\n                    ");
                        // The call passes the current builder, then sequence-number/value pairs in
                        // fixed order: date format, CSS class, name, a boolean flag, the current
                        // StartDate, a callback writing the new nullable date back to StartDate,
                        // and the expression naming that property. The order must match the
                        // helper's parameter list.
                        __Blazor.SyraLix.Client.Pages.SubProjectCapacities.SubProjectCapacitiesList.TypeInference.CreateRadzenDatePicker_0(__builder4, 80, 81, "dd.MM.yyyy", 82, "w-100", 83, "StartDate", 84, 
                        true
                        , 85, 
                        model.StartDate
                        , 86, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Nullable<System.DateTime>>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => model.StartDate = __value, model.StartDate)), 87, 
                        () => model.StartDate
                        );
                        __builder4.AddMarkupContent(88, "\r\n                    ");
                        __builder4.OpenComponent<global::Radzen.Blazor.RadzenLabel>(89);
                        __builder4.AddComponentParameter(90, "Text", "Дата завершения");
                        __builder4.AddComponentParameter(91, "Component", "EndDate");
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(92, "\r\n                    ");
                        // Same arrangement for EndDate. Each picker writes only its own property,
                        // and no ordering between StartDate and EndDate is enforced in this
                        // markup.
                        __Blazor.SyraLix.Client.Pages.SubProjectCapacities.SubProjectCapacitiesList.TypeInference.CreateRadzenDatePicker_1(__builder4, 93, 94, "dd.MM.yyyy", 95, "w-100", 96, "EndDate", 97, 
                        true
                        , 98, 
                        model.EndDate
                        , 99, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Nullable<System.DateTime>>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => model.EndDate = __value, model.EndDate)), 100, 
                        () => model.EndDate
                        );
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(101, "\r\n        ");
                // Everything inside this AuthorizeView is a column. Users failing
                // CanManageSubProjects therefore see only the four columns above, with no price,
                // edit or delete controls.
                __builder2.OpenComponent<global::Microsoft.AspNetCore.Components.Authorization.AuthorizeView>(102);
                __builder2.AddComponentParameter(103, "Policy", "CanManageSubProjects");
                __builder2.AddAttribute(104, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<global::Microsoft.AspNetCore.Components.Authorization.AuthenticationState>)((context) => (__builder3) => {
                    __builder3.OpenComponent<global::Radzen.Blazor.RadzenDataGridColumn<global::SyraLix.Shared.Models.SubProjectCapacities.SubProjectCapacityModel>>(105);
                    __builder3.AddComponentParameter(106, "Property", "PricePerHour");
                    __builder3.AddComponentParameter(107, "Title", "Цена в час, руб.");
                    // Shows prices with two decimals and the current culture's group separator;
                    // 1500 renders as 1,500.00 under an English culture.
                    __builder3.AddComponentParameter(108, "FormatString", "{0:N2}");
                    __builder3.AddComponentParameter(109, "TextAlign", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.TextAlign>(global::Radzen.TextAlign.Right));
                    __builder3.AddAttribute(110, "EditTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::SyraLix.Shared.Models.SubProjectCapacities.SubProjectCapacityModel>)((model) => (__builder4) => {
                        // The price editor steps by 0.01 and, unlike the hours editor, has no Max.
                        __builder4.OpenComponent<global::Radzen.Blazor.RadzenNumeric<global::System.Decimal>>(111);
                        __builder4.AddComponentParameter(112, "Placeholder", "00.00");
                        __builder4.AddComponentParameter(113, "Step", "0.01");
                        __builder4.AddComponentParameter(114, "Class", "w-100");
                        __builder4.AddComponentParameter(115, "Name", "PricePerHour");
                        __builder4.AddComponentParameter(116, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Decimal>(model.PricePerHour));
                        // Same write-through binding as the hours editor: every change lands on
                        // model.PricePerHour at once.
                        __builder4.AddComponentParameter(117, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Decimal>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Decimal>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => model.PricePerHour = __value, model.PricePerHour))));
                        __builder4.AddComponentParameter(118, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<System.Decimal>>>(() => model.PricePerHour));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(119, "\r\n                    ");
                        __builder4.OpenComponent<global::Radzen.Blazor.RadzenRequiredValidator>(120);
                        __builder4.AddComponentParameter(121, "Text", "Цена в час обязательно для заполнения");
                        // Bound by the Component name PricePerHour to the editor above; the two
                        // strings must stay equal.
                        __builder4.AddComponentParameter(122, "Component", "PricePerHour");
                        __builder4.AddComponentParameter(123, "Popup", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(124, "\r\n\r\n            ");
                    __builder3.OpenComponent<global::Radzen.Blazor.RadzenDataGridColumn<global::SyraLix.Shared.Models.SubProjectCapacities.SubProjectCapacityModel>>(125);
                    __builder3.AddComponentParameter(126, "Filterable", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false));
                    __builder3.AddComponentParameter(127, "Sortable", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false));
                    __builder3.AddComponentParameter(128, "Pickable", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false));
                    __builder3.AddComponentParameter(129, "TextAlign", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.TextAlign>(global::Radzen.TextAlign.Center));
                    __builder3.AddComponentParameter(130, "Width", "120px");
                    // The action column swaps templates by row state. Read mode shows an edit
                    // button; edit mode shows save and cancel buttons. Each button passes the
                    // row's own model to the base handler.
                    __builder3.AddAttribute(131, "Template", (global::Microsoft.AspNetCore.Components.RenderFragment<global::SyraLix.Shared.Models.SubProjectCapacities.SubProjectCapacityModel>)((model) => (__builder4) => {
                        __builder4.OpenComponent<global::Radzen.Blazor.RadzenButton>(132);
                        __builder4.AddComponentParameter(133, "Icon", "edit");
                        __builder4.AddComponentParameter(134, "ButtonStyle", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.ButtonStyle>(global::Radzen.ButtonStyle.Light));
                        __builder4.AddComponentParameter(135, "Class", "m-1");
                        // EditRow receives the model of the row whose button was clicked, captured
                        // by the template lambda.
                        __builder4.AddComponentParameter(136, "Click", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (args) => EditRow(model))));
                        // Stops the click from bubbling to the enclosing row, so row-level click
                        // handling does not also run when the edit button is pressed.
                        global::Microsoft.AspNetCore.Components.Web.WebRenderTreeBuilderExtensions.AddEventStopPropagationAttribute(__builder4, 137, "onclick", true);
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.AddAttribute(138, "EditTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::SyraLix.Shared.Models.SubProjectCapacities.SubProjectCapacityModel>)((model) => (__builder4) => {
                        __builder4.OpenComponent<global::Radzen.Blazor.RadzenButton>(139);
                        __builder4.AddComponentParameter(140, "Icon", "check");
                        __builder4.AddComponentParameter(141, "ButtonStyle", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.ButtonStyle>(global::Radzen.ButtonStyle.Primary));
                        __builder4.AddComponentParameter(142, "Class", "m-1");
                        // SaveRow receives the edited model. The values typed into the editors are
                        // already on it because every binding above writes through on each change.
                        __builder4.AddComponentParameter(143, "Click", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (args) => SaveRow(model))));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(144, "\r\n                    ");
                        __builder4.OpenComponent<global::Radzen.Blazor.RadzenButton>(145);
                        __builder4.AddComponentParameter(146, "Icon", "close");
                        __builder4.AddComponentParameter(147, "ButtonStyle", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.ButtonStyle>(global::Radzen.ButtonStyle.Light));
                        __builder4.AddComponentParameter(148, "Class", "m-1");
                        // Cancel passes the same in-place-edited model to CancelEdit.
                        __builder4.AddComponentParameter(149, "Click", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (args) => { CancelEdit(model); })));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(150, "\r\n            ");
                    // The delete column is narrow, not filterable, sortable or pickable, and shows
                    // the same red delete button in both read and edit mode.
                    __builder3.OpenComponent<global::Radzen.Blazor.RadzenDataGridColumn<global::SyraLix.Shared.Models.SubProjectCapacities.SubProjectCapacityModel>>(151);
                    __builder3.AddComponentParameter(152, "Filterable", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false));
                    __builder3.AddComponentParameter(153, "Sortable", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false));
                    __builder3.AddComponentParameter(154, "Pickable", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false));
                    __builder3.AddComponentParameter(155, "TextAlign", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.TextAlign>(global::Radzen.TextAlign.Center));
                    __builder3.AddComponentParameter(156, "Width", "60px");
                    __builder3.AddAttribute(157, "Template", (global::Microsoft.AspNetCore.Components.RenderFragment<global::SyraLix.Shared.Models.SubProjectCapacities.SubProjectCapacityModel>)((model) => (__builder4) => {
                        __builder4.OpenComponent<global::Radzen.Blazor.RadzenButton>(158);
                        __builder4.AddComponentParameter(159, "ButtonStyle", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.ButtonStyle>(global::Radzen.ButtonStyle.Danger));
                        __builder4.AddComponentParameter(160, "Icon", "delete");
                        __builder4.AddComponentParameter(161, "Class", "m-1");
                        // The read-mode delete button calls DeleteRow with this row's model and,
                        // like the edit button, stops the click from reaching the row.
                        __builder4.AddComponentParameter(162, "Click", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (args) => DeleteRow(model))));
                        global::Microsoft.AspNetCore.Components.Web.WebRenderTreeBuilderExtensions.AddEventStopPropagationAttribute(__builder4, 163, "onclick", true);
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.AddAttribute(164, "EditTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::SyraLix.Shared.Models.SubProjectCapacities.SubProjectCapacityModel>)((model) => (__builder4) => {
                        __builder4.OpenComponent<global::Radzen.Blazor.RadzenButton>(165);
                        __builder4.AddComponentParameter(166, "ButtonStyle", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.ButtonStyle>(global::Radzen.ButtonStyle.Danger));
                        __builder4.AddComponentParameter(167, "Icon", "delete");
                        __builder4.AddComponentParameter(168, "Class", "m-1");
                        // Deletion stays available while a row is being edited, through the same
                        // DeleteRow handler and the same model object.
                        __builder4.AddComponentParameter(169, "Click", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (args) => DeleteRow(model))));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            // Stores the grid instance in Grid once the component has been created. The field is
            // null until the first render has run, so base-class code that touches Grid during
            // initialization finds it null.
            __builder.AddComponentReferenceCapture(170, (__value) => {
                Grid = (SyraLix.Client.Pages.Components.RadzenDataGridEx<global::SyraLix.Shared.Models.SubProjectCapacities.SubProjectCapacityModel>)__value;
            }
            );
            __builder.CloseComponent();
        }
    }
}
#pragma warning restore 1591
