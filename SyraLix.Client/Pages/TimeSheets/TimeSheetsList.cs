/*
 * Renders the time-sheet list page as a hand-built Blazor render tree: a toolbar of action
 * buttons, followed by a paged, multi-select Radzen data grid whose cells switch between read
 * templates and inline edit templates. All state and behaviour come from TimeSheetsListBase, which
 * supplies Objects, Count, IsLoading, SelectedObjects, ObjectToInsert, the filter values and every
 * handler. Data flows in through LoadData, which the grid raises for paging, sorting and
 * filtering. Edits go back out through RowUpdate/RowCreate and the per-row Save, Cancel, Copy and
 * Delete callbacks. The grid and the three lookup drop-downs are captured into base-class fields
 * so the handlers can drive them after render.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using SyraLix.Client.Pages.Components;
using SyraLix.Shared.Models.TimeSheets;
using Radzen;
using Radzen.Blazor;

namespace SyraLix.Client.Pages.TimeSheets
{
    /// <summary>
    /// The page is only rendered for authenticated users when routed through Blazor's
    /// authorization-aware router. Finer rights, such as approving, are checked separately by the
    /// AuthorizeView further down.
    /// </summary>
    [Authorize]
    public class TimeSheetsList : TimeSheetsListBase
    {
        /// <summary>
        /// Each render rebuilds the whole tree from the base-class state, so button Disabled flags
        /// and checkbox values always reflect the current ObjectToInsert and SelectedObjects. The
        /// integer passed to each builder call is a fixed sequence number that Blazor's diff uses
        /// to match frames between renders. Each one must stay constant for its frame and must not
        /// be reused.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenButton>(0);
            builder.AddComponentParameter(1, "Icon", "add_circle_outline");
            builder.AddComponentParameter(2, "style", "margin-bottom: 10px");
            builder.AddComponentParameter(3, "Text", "Добавить новый ТШ");
            builder.AddComponentParameter(4, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, InsertRow));
            // Only one unsaved new row may exist at a time. While ObjectToInsert holds a row, the
            // add button is greyed out until that row is saved or cancelled.
            builder.AddComponentParameter(5, "Disabled", ObjectToInsert != null);
            builder.CloseComponent();
            builder.AddMarkupContent(6, "\r\n");

            // The two buttons inside are only emitted for users who satisfy the
            // CanApproveTimeSheets policy. For other users the block renders nothing. The
            // AuthenticationState context is not used by the content.
            builder.OpenComponent<AuthorizeView>(7);
            builder.AddComponentParameter(8, "Policy", "CanApproveTimeSheets");
            builder.AddAttribute(9, "ChildContent", (RenderFragment<AuthenticationState>)(context => childBuilder =>
            {
                childBuilder.OpenComponent<RadzenButton>(10);
                childBuilder.AddComponentParameter(11, "Icon", "check_circle");
                childBuilder.AddComponentParameter(12, "style", "margin-bottom: 10px;");
                childBuilder.AddComponentParameter(13, "Text", "Утвердить");
                // ApproveSelected and RejectSelected both act on SelectedObjects, the rows ticked
                // in the grid below.
                childBuilder.AddComponentParameter(14, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ApproveSelected));
                childBuilder.AddComponentParameter(15, "ButtonStyle", ButtonStyle.Warning);
                // The button is disabled in three cases: SelectedObjects is null (for example
                // after the header checkbox cleared it), SelectedObjects is empty, or a new row is
                // being inserted. With three rows ticked and no pending insert, it is enabled.
                childBuilder.AddComponentParameter(16, "Disabled", SelectedObjects == null || !SelectedObjects.Any() || ObjectToInsert != null);
                childBuilder.CloseComponent();
                childBuilder.AddMarkupContent(17, "\r\n    ");
                childBuilder.OpenComponent<RadzenButton>(18);
                childBuilder.AddComponentParameter(19, "Icon", "check_circle");
                childBuilder.AddComponentParameter(20, "style", "margin-bottom: 10px;");
                childBuilder.AddComponentParameter(21, "Text", "Отклонить");
                childBuilder.AddComponentParameter(22, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, RejectSelected));
                childBuilder.AddComponentParameter(23, "ButtonStyle", ButtonStyle.Danger);
                // The reject button uses the same enabling rule as approve, so the two are always
                // enabled or disabled together.
                childBuilder.AddComponentParameter(24, "Disabled", SelectedObjects == null || !SelectedObjects.Any() || ObjectToInsert != null);
                childBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(25, "\r\n");

            builder.OpenComponent<RadzenButton>(26);
            builder.AddComponentParameter(27, "Text", "Выгрузить в XLS");
            builder.AddComponentParameter(28, "Icon", "grid_on");
            // Only opens the export form through OpenExportToXlsForm. The export itself happens in
            // whatever that form runs.
            builder.AddComponentParameter(29, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, OpenExportToXlsForm));
            builder.AddComponentParameter(30, "Class", "mb-4 mr-2");
            builder.AddComponentParameter(31, "ButtonStyle", ButtonStyle.Success);
            builder.CloseComponent();
            builder.AddMarkupContent(32, "\r\n");

            // The import button is rendered by the same builder as its neighbours, but it uses
            // sequence numbers from its own 1000-range block, so none of them collide with the
            // numbers around it.
            builder.OpenComponent<RadzenButton>(1000);
            builder.AddComponentParameter(1001, "Text", "Загрузить из XLS");
            builder.AddComponentParameter(1002, "Icon", "upload_file");
            builder.AddComponentParameter(1003, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, OpenImportForm));
            builder.AddComponentParameter(1004, "Class", "mb-4 mr-2");
            builder.CloseComponent();

            builder.OpenComponent<RadzenButton>(33);
            builder.AddComponentParameter(34, "Icon", "filter_alt_off");
            // ClearFilter resets the grid's filters. This includes the status filter, whose value
            // lives in SelectedFilterStatus, not only in the grid.
            builder.AddComponentParameter(35, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ClearFilter));
            builder.AddComponentParameter(36, "Class", "mb-4 mr-2");
            builder.AddComponentParameter(37, "ButtonStyle", ButtonStyle.Secondary);
            builder.AddComponentParameter(38, "Text", "Очистить фильтр");
            builder.CloseComponent();
            builder.AddMarkupContent(39, "\r\n\r\n");

            // The grid works in server-paged mode. It shows Objects as the current page, uses
            // Count as the total number of rows for the pager, and calls LoadData whenever the
            // page, sort or filter changes. With PageSize 20 and Count 45, the pager shows three
            // pages, and the last page loads five rows.
            builder.OpenComponent<RadzenDataGridEx<TimeSheetModel>>(40);
            builder.AddComponentParameter(41, "Data", Objects);
            // RowUpdate and RowCreate fire when the grid commits an edited or inserted row.
            // SaveRow in the action column is what asks the grid to commit.
            builder.AddComponentParameter(42, "RowUpdate", EventCallback.Factory.Create<TimeSheetModel>(this, OnUpdateRow));
            builder.AddComponentParameter(43, "RowCreate", EventCallback.Factory.Create<TimeSheetModel>(this, OnCreateRow));
            builder.AddComponentParameter(44, "IsLoading", IsLoading);
            builder.AddComponentParameter(45, "Count", Count);
            builder.AddComponentParameter(46, "LoadData", EventCallback.Factory.Create<LoadDataArgs>(this, LoadData));
            builder.AddComponentParameter(47, "PageSize", 20);
            // Clicking a row toggles its selection, and several rows may be selected at once. This
            // is why the row buttons further down stop click propagation.
            builder.AddComponentParameter(48, "AllowRowSelectOnRowClick", true);
            builder.AddComponentParameter(49, "SelectionMode", DataGridSelectionMode.Multiple);
            builder.AddComponentParameter(50, "Value", SelectedObjects);
            // This two-way binds the selection. Every change in the grid is written back to
            // SelectedObjects, which in turn drives the approve/reject buttons and the checkbox
            // column.
            builder.AddComponentParameter(51, "ValueChanged", EventCallback.Factory.Create<IList<TimeSheetModel>>(this, value => SelectedObjects = value));
            builder.AddAttribute(52, "Columns", (RenderFragment)(columnsBuilder =>
            {
                // This narrow column only shows selection. It cannot be sorted, filtered or picked
                // in the column chooser.
                columnsBuilder.OpenComponent<RadzenDataGridColumn<TimeSheetModel>>(53);
                columnsBuilder.AddComponentParameter(54, "Width", "40px");
                columnsBuilder.AddComponentParameter(55, "Sortable", false);
                columnsBuilder.AddComponentParameter(56, "Filterable", false);
                columnsBuilder.AddComponentParameter(57, "Pickable", false);
                columnsBuilder.AddAttribute(58, "HeaderTemplate", (RenderFragment)(cellBuilder =>
                {
                    cellBuilder.OpenComponent<RadzenCheckBox<bool>>(59);
                    cellBuilder.AddComponentParameter(60, "TriState", false);
                    // The header box shows as ticked when at least one loaded row is selected, not
                    // only when all of them are. With 1 of 20 rows selected it is already ticked,
                    // so the next click clears the whole selection.
                    cellBuilder.AddComponentParameter(61, "Value", Objects != null && Objects.Any(i => SelectedObjects != null && SelectedObjects.Contains(i)));
                    cellBuilder.AddComponentParameter(62, "Change", EventCallback.Factory.Create<bool>(this, args =>
                    {
                        // Ticking the header selects a new list copied from the rows currently
                        // loaded. The copy covers only the page in view, not all Count rows.
                        // Unticking sets SelectedObjects to null rather than to an empty list.
                        SelectedObjects = args ? Objects.ToList() : null;
                    }));
                    cellBuilder.CloseComponent();
                }));
                columnsBuilder.AddAttribute(63, "Template", (RenderFragment<TimeSheetModel>)(data => cellBuilder =>
                {
                    cellBuilder.OpenComponent<RadzenCheckBox<bool>>(64);
                    cellBuilder.AddComponentParameter(65, "TriState", false);
                    // The row checkbox has no Change handler and only mirrors the selection.
                    // Ticking or unticking a row is done by the row click that the grid handles.
                    cellBuilder.AddComponentParameter(66, "Value", SelectedObjects != null && SelectedObjects.Contains(data));
                    cellBuilder.CloseComponent();
                }));
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(67, "\r\n        ");

                columnsBuilder.OpenComponent<RadzenDataGridColumn<TimeSheetModel>>(68);
                columnsBuilder.AddComponentParameter(69, "Property", "AuthorName");
                columnsBuilder.AddComponentParameter(70, "Title", "Автор");
                columnsBuilder.AddComponentParameter(71, "Width", "150px");
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(72, "\r\n        ");

                columnsBuilder.OpenComponent<RadzenDataGridColumn<TimeSheetModel>>(73);
                columnsBuilder.AddComponentParameter(74, "Property", "TimeSheetDate");
                columnsBuilder.AddComponentParameter(75, "Title", "Дата ТШ");
                columnsBuilder.AddComponentParameter(76, "Width", "150px");
                columnsBuilder.AddAttribute(77, "Template", (RenderFragment<TimeSheetModel>)(model => cellBuilder =>
                {
                    // In read mode the date is shown as day.month.year. The value is formatted as
                    // is, with no time-zone conversion.
                    cellBuilder.AddContent(78, model.TimeSheetDate.ToString("dd.MM.yyyy"));
                }));
                columnsBuilder.AddAttribute(79, "EditTemplate", (RenderFragment<TimeSheetModel>)(model => cellBuilder =>
                {
                    cellBuilder.OpenComponent<RadzenDatePicker<DateTime>>(80);
                    cellBuilder.AddComponentParameter(81, "DateFormat", "dd.MM.yyyy");
                    cellBuilder.AddComponentParameter(82, "Class", "w-100");
                    cellBuilder.AddComponentParameter(83, "Name", "TimeSheetDate");
                    // Value, ValueChanged and ValueExpression together make a two-way binding to
                    // model.TimeSheetDate. The expression identifies the field to the edit context
                    // so the validator can report against it.
                    cellBuilder.AddComponentParameter(84, "Value", model.TimeSheetDate);
                    cellBuilder.AddComponentParameter(85, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => model.TimeSheetDate = value));
                    cellBuilder.AddComponentParameter(86, "ValueExpression", (Expression<Func<DateTime>>)(() => model.TimeSheetDate));
                    cellBuilder.CloseComponent();
                    cellBuilder.AddMarkupContent(87, "\r\n                ");
                    // The validator finds its input through Component, which matches the Name
                    // given to the date picker. Renaming either one without the other leaves the
                    // field unvalidated.
                    cellBuilder.OpenComponent<RadzenRequiredValidator>(88);
                    cellBuilder.AddComponentParameter(89, "Text", "Дата ТШ обязательно для заполнения");
                    cellBuilder.AddComponentParameter(90, "Component", "TimeSheetDate");
                    cellBuilder.AddComponentParameter(91, "Popup", true);
                    cellBuilder.CloseComponent();
                }));
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(92, "\r\n        ");

                columnsBuilder.OpenComponent<RadzenDataGridColumn<TimeSheetModel>>(93);
                columnsBuilder.AddComponentParameter(94, "Property", "ProjectName");
                columnsBuilder.AddComponentParameter(95, "Title", "Проект");
                columnsBuilder.AddComponentParameter(96, "Width", "120px");
                columnsBuilder.AddAttribute(97, "EditTemplate", (RenderFragment<TimeSheetModel>)(model => cellBuilder =>
                {
                    // A lookup grid drop-down over the ProjectsOdata route. It shows the model's
                    // current ProjectId and ProjectName, and reports a new choice to
                    // OnProjectChange together with the row being edited.
                    cellBuilder.OpenComponent<DictionaryDropDownDataGrid>(98);
                    cellBuilder.AddComponentParameter(99, "EntityName", "Проект");
                    cellBuilder.AddComponentParameter(100, "ObjectODataServiceRoute", "ProjectsOdata");
                    cellBuilder.AddComponentParameter(101, "SelectedObjectIdChanged", EventCallback.Factory.Create<long?>(this, async args => await OnProjectChange(args, model)));
                    cellBuilder.AddComponentParameter(102, "SelectedObjectId", (long?)model.ProjectId);
                    cellBuilder.AddComponentParameter(103, "SelectedValue", model?.ProjectName);
                    // The reference capture stores the live drop-down in ProjectsGrid, so
                    // base-class code can reach it after render. The reference is only set while a
                    // row is in edit mode.
                    cellBuilder.AddComponentReferenceCapture(104, value => ProjectsGrid = (DictionaryDropDownDataGrid)value);
                    cellBuilder.CloseComponent();
                }));
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(105, "\r\n        ");

                columnsBuilder.OpenComponent<RadzenDataGridColumn<TimeSheetModel>>(106);
                columnsBuilder.AddComponentParameter(107, "Property", "SubProjectName");
                columnsBuilder.AddComponentParameter(108, "Title", "Этап проекта");
                columnsBuilder.AddComponentParameter(109, "Width", "120px");
                columnsBuilder.AddAttribute(110, "EditTemplate", (RenderFragment<TimeSheetModel>)(model => cellBuilder =>
                {
                    cellBuilder.OpenComponent<DictionaryDropDownDataGrid>(111);
                    cellBuilder.AddComponentParameter(112, "EntityName", "Этап проекта");
                    cellBuilder.AddComponentParameter(113, "ObjectODataServiceRoute", "SubProjectsOdata");
                    cellBuilder.AddComponentParameter(114, "SelectedObjectIdChanged", EventCallback.Factory.Create<long?>(this, async args => await OnSubProjectChange(args, model)));
                    // The sub-project choices are narrowed by SubProjectDefaultFilter from the
                    // base class. What that filter limits them to is decided there, not in this
                    // markup.
                    cellBuilder.AddComponentParameter(115, "DefaultFilter", SubProjectDefaultFilter);
                    cellBuilder.AddComponentParameter(116, "SelectedObjectId", (long?)model.SubProjectId);
                    cellBuilder.AddComponentParameter(117, "SelectedValue", model?.SubProjectName);
                    // Like the project lookup, this instance is kept in SubProjectsGrid for use by
                    // the change handlers.
                    cellBuilder.AddComponentReferenceCapture(118, value => SubProjectsGrid = (DictionaryDropDownDataGrid)value);
                    cellBuilder.CloseComponent();
                }));
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(119, "\r\n        ");

                columnsBuilder.OpenComponent<RadzenDataGridColumn<TimeSheetModel>>(120);
                columnsBuilder.AddComponentParameter(121, "Property", "ActivityName");
                columnsBuilder.AddComponentParameter(122, "Title", "Активность");
                columnsBuilder.AddComponentParameter(123, "Width", "130px");
                columnsBuilder.AddAttribute(124, "EditTemplate", (RenderFragment<TimeSheetModel>)(model => cellBuilder =>
                {
                    cellBuilder.OpenComponent<DictionaryDropDownDataGrid>(125);
                    cellBuilder.AddComponentParameter(126, "EntityName", "Активность");
                    cellBuilder.AddComponentParameter(127, "ObjectODataServiceRoute", "TimeSheetActivitiesOdata");
                    // Unlike the project and sub-project handlers, OnActivityChange is passed
                    // straight through without an async wrapper. The lookup is filtered by
                    // ActivityDefaultFilter and captured into ActivitiesGrid.
                    cellBuilder.AddComponentParameter(128, "SelectedObjectIdChanged", EventCallback.Factory.Create<long?>(this, args => OnActivityChange(args, model)));
                    cellBuilder.AddComponentParameter(129, "DefaultFilter", ActivityDefaultFilter);
                    cellBuilder.AddComponentParameter(130, "SelectedObjectId", (long?)model.ActivityId);
                    cellBuilder.AddComponentParameter(131, "SelectedValue", model?.ActivityName);
                    cellBuilder.AddComponentReferenceCapture(132, value => ActivitiesGrid = (DictionaryDropDownDataGrid)value);
                    cellBuilder.CloseComponent();
                }));
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(133, "\r\n        ");

                columnsBuilder.OpenComponent<RadzenDataGridColumn<TimeSheetModel>>(134);
                columnsBuilder.AddComponentParameter(135, "Property", "Status");
                columnsBuilder.AddComponentParameter(136, "Title", "Статус");
                columnsBuilder.AddComponentParameter(137, "Width", "120px");
                columnsBuilder.AddComponentParameter(138, "TextAlign", TextAlign.Center);
                // The column's filter is driven by SelectedFilterStatus and compared with Equals.
                // A null value applies no status filter, which is what the "Все" placeholder
                // stands for.
                columnsBuilder.AddComponentParameter(139, "FilterValue", SelectedFilterStatus);
                columnsBuilder.AddComponentParameter(140, "FilterOperator", FilterOperator.Equals);
                columnsBuilder.AddComponentParameter(141, "LogicalFilterOperator", LogicalFilterOperator.Or);
                columnsBuilder.AddAttribute(142, "Template", (RenderFragment<TimeSheetModel>)(model => cellBuilder =>
                {
                    // Rows in the OnApproval status are shown as a red pill badge. Every other
                    // status is shown as plain text. Both show StatusName, so the text comes from
                    // the model and not from the enum.
                    if (model.Status != (int)SyraLix.Shared.Models.TimeSheetStatus.OnApproval)
                    {
                        cellBuilder.OpenElement(143, "div");
                        cellBuilder.AddContent(144, model.StatusName);
                        cellBuilder.CloseElement();
                    }
                    else if (model.Status == (int)SyraLix.Shared.Models.TimeSheetStatus.OnApproval)
                    {
                        cellBuilder.OpenComponent<RadzenBadge>(145);
                        cellBuilder.AddComponentParameter(146, "BadgeStyle", BadgeStyle.Danger);
                        cellBuilder.AddComponentParameter(147, "Style", "font-size:small;");
                        cellBuilder.AddComponentParameter(148, "IsPill", true);
                        cellBuilder.AddComponentParameter(149, "Text", model.StatusName);
                        cellBuilder.CloseComponent();
                    }
                }));
                columnsBuilder.AddAttribute(150, "FilterTemplate", (RenderFragment<RadzenDataGridColumn<TimeSheetModel>>)(context => cellBuilder =>
                {
                    // A custom filter editor for Status. It lists Statuses by their Name and Id
                    // properties and writes the chosen Id into SelectedFilterStatus. AllowClear
                    // lets the user set the value back to null, which removes the filter.
                    cellBuilder.OpenComponent<RadzenDropDown<int?>>(151);
                    cellBuilder.AddComponentParameter(152, "Style", "width:100%");
                    cellBuilder.AddComponentParameter(153, "Placeholder", "Все");
                    cellBuilder.AddComponentParameter(154, "TextProperty", "Name");
                    cellBuilder.AddComponentParameter(155, "ValueProperty", "Id");
                    cellBuilder.AddComponentParameter(156, "Data", Statuses);
                    cellBuilder.AddComponentParameter(157, "AllowClear", true);
                    cellBuilder.AddComponentParameter(158, "Value", SelectedFilterStatus);
                    cellBuilder.AddComponentParameter(159, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => SelectedFilterStatus = value));
                    cellBuilder.AddComponentParameter(160, "ValueExpression", (Expression<Func<int?>>)(() => SelectedFilterStatus));
                    cellBuilder.CloseComponent();
                }));
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(161, "\r\n        ");

                columnsBuilder.OpenComponent<RadzenDataGridColumn<TimeSheetModel>>(162);
                columnsBuilder.AddComponentParameter(163, "Property", "Description");
                columnsBuilder.AddComponentParameter(164, "Title", "Описание");
                columnsBuilder.AddComponentParameter(165, "Width", "250px");
                columnsBuilder.AddAttribute(166, "Template", (RenderFragment<TimeSheetModel>)(model => cellBuilder =>
                {
                    cellBuilder.OpenElement(167, "p");
                    cellBuilder.AddAttribute(168, "style", "white-space:normal");
                    // When the row has a non-blank ExternalTaskUrl, the ExternalTaskId is shown as
                    // a link that opens in a new tab before the description. Otherwise only the
                    // description is printed.
                    if (!string.IsNullOrWhiteSpace(model.ExternalTaskUrl))
                    {
                        cellBuilder.OpenElement(169, "a");
                        cellBuilder.AddAttribute(170, "style", "margin-right:5px;");
                        cellBuilder.AddAttribute(171, "href", model.ExternalTaskUrl);
                        cellBuilder.AddAttribute(172, "title", "Перейти во внешнюю систему");
                        cellBuilder.AddAttribute(173, "target", "_blank");
                        cellBuilder.AddContent(174, model.ExternalTaskId);
                        cellBuilder.CloseElement();
                    }
                    cellBuilder.AddContent(175, model.Description);
                    cellBuilder.CloseElement();
                }));
                columnsBuilder.AddAttribute(176, "EditTemplate", (RenderFragment<TimeSheetModel>)(model => cellBuilder =>
                {
                    // While editing, the description is an autocomplete over ExternalTasks. The
                    // typed text is matched case-insensitively with StartsWith, and lookups wait
                    // 1000 ms after typing stops before calling GetExternalTasks with the row and
                    // the query arguments.
                    cellBuilder.OpenComponent<RadzenAutoComplete>(177);
                    cellBuilder.AddComponentParameter(178, "FilterOperator", StringFilterOperator.StartsWith);
                    cellBuilder.AddComponentParameter(179, "FilterDelay", 1000);
                    cellBuilder.AddComponentParameter(180, "FilterCaseSensitivity", FilterCaseSensitivity.CaseInsensitive);
                    // Value is one-way only, with no ValueChanged. Whatever is typed or picked
                    // reaches model.Description only if OnExternalTaskChanged writes it there.
                    cellBuilder.AddComponentParameter(181, "Value", model.Description);
                    cellBuilder.AddComponentParameter(182, "Multiline", true);
                    cellBuilder.AddComponentParameter(183, "Data", ExternalTasks);
                    cellBuilder.AddComponentParameter(184, "TextProperty", "TaskId");
                    cellBuilder.AddComponentParameter(185, "Placeholder", "Введите номер задачи или описание");
                    cellBuilder.AddComponentParameter(186, "Style", "width:100%; display: block");
                    cellBuilder.AddComponentParameter(187, "Name", "Description");
                    cellBuilder.AddComponentParameter(188, "LoadData", EventCallback.Factory.Create<LoadDataArgs>(this, async (LoadDataArgs args) => await GetExternalTasks(model, args)));
                    cellBuilder.AddComponentParameter(189, "Change", EventCallback.Factory.Create<object>(this, args => OnExternalTaskChanged(model, args)));
                    // Each suggestion is rendered as its TaskId, a space, then its TaskTitle. Only
                    // TaskId is used as the item's text.
                    cellBuilder.AddAttribute(190, "Template", (RenderFragment<dynamic>)(context => itemBuilder =>
                    {
                        itemBuilder.AddContent(191, context.TaskId);
                        itemBuilder.AddContent(192, " ");
                        itemBuilder.AddContent(193, context.TaskTitle);
                    }));
                    cellBuilder.CloseComponent();
                    cellBuilder.AddMarkupContent(194, "\r\n                ");
                    cellBuilder.OpenComponent<RadzenRequiredValidator>(195);
                    cellBuilder.AddComponentParameter(196, "Text", "Описание обязательно для заполнения");
                    cellBuilder.AddComponentParameter(197, "Component", "Description");
                    cellBuilder.AddComponentParameter(198, "Popup", true);
                    cellBuilder.CloseComponent();
                }));
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(199, "\r\n        ");

                columnsBuilder.OpenComponent<RadzenDataGridColumn<TimeSheetModel>>(200);
                columnsBuilder.AddComponentParameter(201, "Property", "Hours");
                columnsBuilder.AddComponentParameter(202, "Title", "Часы");
                columnsBuilder.AddComponentParameter(203, "Width", "80px");
                columnsBuilder.AddAttribute(204, "EditTemplate", (RenderFragment<TimeSheetModel>)(model => cellBuilder =>
                {
                    // Hours step by 0.5 with an upper limit of 8 set through Max. For example, 7.5
                    // is a valid entry, while 8.5 is above the allowed maximum.
                    var defaultMaxAllowedPeriod = 8;
                    cellBuilder.OpenComponent<RadzenNumeric<decimal>>(205);
                    cellBuilder.AddComponentParameter(206, "Placeholder", "0.0");
                    cellBuilder.AddComponentParameter(207, "Step", "0.5");
                    cellBuilder.AddComponentParameter(208, "Max", new decimal?(defaultMaxAllowedPeriod));
                    cellBuilder.AddComponentParameter(209, "Class", "w-100");
                    cellBuilder.AddComponentParameter(210, "Name", "Hours");
                    cellBuilder.AddComponentParameter(211, "Value", model.Hours);
                    cellBuilder.AddComponentParameter(212, "ValueChanged", EventCallback.Factory.Create<decimal>(this, value => model.Hours = value));
                    cellBuilder.AddComponentParameter(213, "ValueExpression", (Expression<Func<decimal>>)(() => model.Hours));
                    cellBuilder.CloseComponent();
                    cellBuilder.AddMarkupContent(214, "\r\n                ");
                    cellBuilder.OpenComponent<RadzenRequiredValidator>(215);
                    cellBuilder.AddComponentParameter(216, "Text", "Часы обязательно для заполнения");
                    cellBuilder.AddComponentParameter(217, "Component", "Hours");
                    cellBuilder.AddComponentParameter(218, "Popup", true);
                    cellBuilder.CloseComponent();
                }));
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(219, "\r\n        ");

                columnsBuilder.OpenComponent<RadzenDataGridColumn<TimeSheetModel>>(220);
                columnsBuilder.AddComponentParameter(221, "Filterable", false);
                columnsBuilder.AddComponentParameter(222, "Sortable", false);
                columnsBuilder.AddComponentParameter(223, "Pickable", false);
                columnsBuilder.AddComponentParameter(224, "TextAlign", TextAlign.Center);
                columnsBuilder.AddComponentParameter(225, "Width", "100px");
                // In read mode each row offers edit and copy-to-next-day actions. Their
                // availability comes from CanUpdateAndDeleteTimeSheet and CanCopyTimeSheet,
                // evaluated per row on every render.
                columnsBuilder.AddAttribute(226, "Template", (RenderFragment<TimeSheetModel>)(model => cellBuilder =>
                {
                    cellBuilder.OpenComponent<RadzenButton>(227);
                    cellBuilder.AddComponentParameter(228, "Icon", "edit");
                    cellBuilder.AddComponentParameter(229, "title", "Редактировать");
                    cellBuilder.AddComponentParameter(230, "ButtonStyle", ButtonStyle.Light);
                    cellBuilder.AddComponentParameter(231, "Class", "m-1");
                    cellBuilder.AddComponentParameter(232, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, args => EditRow(model)));
                    // The click is stopped from bubbling to the row, so pressing the button does
                    // not also toggle the row's selection.
                    cellBuilder.AddEventStopPropagationAttribute(233, "onclick", true);
                    cellBuilder.AddComponentParameter(234, "Disabled", !CanUpdateAndDeleteTimeSheet(model));
                    cellBuilder.CloseComponent();
                    cellBuilder.AddMarkupContent(235, "\r\n                ");
                    cellBuilder.OpenComponent<RadzenButton>(236);
                    cellBuilder.AddComponentParameter(237, "Icon", "flip_to_back");
                    cellBuilder.AddComponentParameter(238, "title", "Сделать копию на следующий день");
                    cellBuilder.AddComponentParameter(239, "ButtonStyle", ButtonStyle.Light);
                    cellBuilder.AddComponentParameter(240, "Class", "m-1");
                    cellBuilder.AddComponentParameter(241, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, args => CopyRow(model)));
                    cellBuilder.AddEventStopPropagationAttribute(242, "onclick", true);
                    cellBuilder.AddComponentParameter(243, "Disabled", !CanCopyTimeSheet(model));
                    cellBuilder.CloseComponent();
                }));
                // In edit mode the same column swaps to save and cancel. SaveRow leads to the
                // RowUpdate/RowCreate callbacks, and CancelEdit discards the row's edit state.
                columnsBuilder.AddAttribute(244, "EditTemplate", (RenderFragment<TimeSheetModel>)(model => cellBuilder =>
                {
                    cellBuilder.OpenComponent<RadzenButton>(245);
                    cellBuilder.AddComponentParameter(246, "Icon", "check");
                    cellBuilder.AddComponentParameter(247, "ButtonStyle", ButtonStyle.Primary);
                    cellBuilder.AddComponentParameter(248, "Class", "m-1");
                    cellBuilder.AddComponentParameter(249, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, args => SaveRow(model)));
                    cellBuilder.CloseComponent();
                    cellBuilder.AddMarkupContent(250, "\r\n                ");
                    cellBuilder.OpenComponent<RadzenButton>(251);
                    cellBuilder.AddComponentParameter(252, "Icon", "close");
                    cellBuilder.AddComponentParameter(253, "ButtonStyle", ButtonStyle.Light);
                    cellBuilder.AddComponentParameter(254, "Class", "m-1");
                    cellBuilder.AddComponentParameter(255, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, args => CancelEdit(model)));
                    cellBuilder.CloseComponent();
                }));
                columnsBuilder.CloseComponent();
                columnsBuilder.AddMarkupContent(256, "\r\n        ");

                columnsBuilder.OpenComponent<RadzenDataGridColumn<TimeSheetModel>>(257);
                columnsBuilder.AddComponentParameter(258, "Filterable", false);
                columnsBuilder.AddComponentParameter(259, "Sortable", false);
                columnsBuilder.AddComponentParameter(260, "Pickable", false);
                columnsBuilder.AddComponentParameter(261, "TextAlign", TextAlign.Center);
                columnsBuilder.AddComponentParameter(262, "Width", "60px");
                columnsBuilder.AddAttribute(263, "Template", (RenderFragment<TimeSheetModel>)(model => cellBuilder =>
                {
                    cellBuilder.OpenComponent<RadzenButton>(264);
                    cellBuilder.AddComponentParameter(265, "ButtonStyle", ButtonStyle.Danger);
                    cellBuilder.AddComponentParameter(266, "title", "Удалить");
                    cellBuilder.AddComponentParameter(267, "Icon", "delete");
                    cellBuilder.AddComponentParameter(268, "Class", "m-1");
                    cellBuilder.AddComponentParameter(269, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, args => DeleteRow(model)));
                    // As with the edit button, stopping propagation keeps a delete click from also
                    // selecting the row. The button is disabled by the same rule that governs
                    // editing.
                    cellBuilder.AddEventStopPropagationAttribute(270, "onclick", true);
                    cellBuilder.AddComponentParameter(271, "Disabled", !CanUpdateAndDeleteTimeSheet(model));
                    cellBuilder.CloseComponent();
                }));
                // While a row is in edit mode, the delete button stays available under the same
                // CanUpdateAndDeleteTimeSheet rule.
                columnsBuilder.AddAttribute(272, "EditTemplate", (RenderFragment<TimeSheetModel>)(model => cellBuilder =>
                {
                    cellBuilder.OpenComponent<RadzenButton>(273);
                    cellBuilder.AddComponentParameter(274, "ButtonStyle", ButtonStyle.Danger);
                    cellBuilder.AddComponentParameter(275, "title", "Удалить");
                    cellBuilder.AddComponentParameter(276, "Icon", "delete");
                    cellBuilder.AddComponentParameter(277, "Class", "m-1");
                    cellBuilder.AddComponentParameter(278, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, args => DeleteRow(model)));
                    cellBuilder.AddComponentParameter(279, "Disabled", !CanUpdateAndDeleteTimeSheet(model));
                    cellBuilder.CloseComponent();
                }));
                columnsBuilder.CloseComponent();
            }));
            // The grid instance is stored in Grid once rendered. The base-class handlers use it to
            // act on the grid after the first render.
            builder.AddComponentReferenceCapture(280, value => Grid = (RadzenDataGridEx<TimeSheetModel>)value);
            builder.CloseComponent();
        }
    }
}
