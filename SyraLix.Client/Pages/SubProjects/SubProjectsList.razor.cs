/*
 * Renders a page that lists project stages in a paged, editable data grid. Its data, loading
 * state, paging and row operations come from members inherited from SubProjectsListBase. The
 * grid's LoadData callback supplies rows, and RowCreate and RowUpdate receive saved rows. Each
 * row's buttons call EditRow, SaveRow, CancelEdit or DeleteRow with that row's model. Every editor
 * writes its value straight into the row model through its ValueChanged callback. Expanding a row
 * shows a nested capacities list for that stage, and all management controls and the budget column
 * are wrapped in a CanManageSubProjects policy check.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Radzen;
using Radzen.Blazor;
using SyraLix.Client.Pages.Components;
using SyraLix.Client.Pages.SubProjectCapacities;
using SyraLix.Shared.Models.SubProjects;
using SyraLix.Shared.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Net.Http.Json;

namespace SyraLix.Client.Pages.SubProjects
{
    /// <summary>
    /// Routing to the page requires the CanViewProjects policy, and the stricter
    /// CanManageSubProjects policy is checked inside the markup. A user who can only view therefore
    /// sees a read-only grid.
    /// </summary>
    [Microsoft.AspNetCore.Authorization.Authorize(Policy = "CanViewProjects")]
    [Route("/subprojectslist")]
    public class SubProjectsList : SubProjectsListBase
    {
        /// <summary>
        /// Builds the page in a fixed order: title, header, add button, then the grid. Sequence
        /// numbers must stay constant and unique within each builder, because Blazor diffs frames
        /// by them. That is why ranges are skipped wherever AddDatePicker consumes several numbers.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Этапы проекта")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n");
            builder.OpenComponent<FormPageName>(4);
            builder.AddComponentParameter(5, "Name", "Этапы проекта");
            builder.CloseComponent();
            builder.AddMarkupContent(6, "\r\n\r\n");

            // AuthorizeView renders its child fragment only when the policy succeeds. The
            // AuthenticationState context argument is not used.
            builder.OpenComponent<AuthorizeView>(7);
            builder.AddComponentParameter(8, "Policy", "CanManageSubProjects");
            builder.AddAttribute(9, "ChildContent", (RenderFragment<AuthenticationState>)(context => content =>
            {
                content.OpenComponent<RadzenButton>(10);
                content.AddComponentParameter(11, "Icon", "add_circle_outline");
                content.AddComponentParameter(12, "style", "margin-bottom: 10px");
                content.AddComponentParameter(13, "Text", "Добавить новый этап");
                content.AddComponentParameter(14, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, InsertRow));
                // Disabled while ObjectToInsert is non-null, so the button can't start another
                // insert while a new row is still pending.
                content.AddComponentParameter(15, "Disabled", ObjectToInsert != null);
                content.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(16, "\r\n");

            // Count gives the pager its total row count. LoadData is raised when the grid needs a
            // page, so Objects only has to hold the current page.
            builder.OpenComponent<RadzenDataGridEx<SubProjectModel>>(17);
            builder.AddComponentParameter(18, "PageSize", 20);
            // The cast matches the grid's Data parameter type, IEnumerable<SubProjectModel>.
            builder.AddComponentParameter(19, "Data", (IEnumerable<SubProjectModel>)Objects);
            builder.AddComponentParameter(20, "RowUpdate", EventCallback.Factory.Create<SubProjectModel>(this, OnUpdateRow));
            builder.AddComponentParameter(21, "RowCreate", EventCallback.Factory.Create<SubProjectModel>(this, OnCreateRow));
            builder.AddComponentParameter(22, "IsLoading", IsLoading);
            builder.AddComponentParameter(23, "Count", Count);
            builder.AddComponentParameter(24, "LoadData", EventCallback.Factory.Create<LoadDataArgs>(this, LoadData));
            // Template is the detail content shown when a row is expanded. It is a three-column
            // row: an empty 1-unit gutter, 10 units of content and another empty 1-unit gutter on
            // medium screens and up.
            builder.AddAttribute(25, "Template", (RenderFragment<SubProjectModel>)(subproject => details =>
            {
                details.OpenComponent<RadzenRow>(26);
                details.AddAttribute(27, "ChildContent", (RenderFragment)(row =>
                {
                    row.OpenComponent<RadzenColumn>(28);
                    // Size 12 makes each column take the full width on small screens, where the
                    // gutters collapse into stacked empty blocks.
                    row.AddComponentParameter(29, "Size", (int?)12);
                    row.AddComponentParameter(30, "SizeMD", (int?)1);
                    row.CloseComponent();
                    row.AddMarkupContent(31, "\r\n            ");
                    row.OpenComponent<RadzenColumn>(32);
                    row.AddComponentParameter(33, "Size", (int?)12);
                    row.AddComponentParameter(34, "SizeMD", (int?)10);
                    row.AddAttribute(35, "ChildContent", (RenderFragment)(column =>
                    {
                        column.OpenComponent<FormPageName>(36);
                        column.AddComponentParameter(37, "Name", "Емкости этапа");
                        column.CloseComponent();
                        column.AddMarkupContent(38, "\r\n                ");
                        column.OpenComponent<SubProjectCapacitiesList>(39);
                        // The Id is read through the BaseModel cast. Each expanded row gets its
                        // own SubProjectCapacitiesList instance, keyed by that stage's Id.
                        column.AddComponentParameter(40, "SubProjectId", ((BaseModel)subproject).Id);
                        column.CloseComponent();
                    }));
                    row.CloseComponent();
                    row.AddMarkupContent(41, "\r\n            ");
                    row.OpenComponent<RadzenColumn>(42);
                    row.AddComponentParameter(43, "Size", (int?)12);
                    row.AddComponentParameter(44, "SizeMD", (int?)1);
                    row.CloseComponent();
                }));
                details.CloseComponent();
            }));
            builder.AddAttribute(45, "Columns", (RenderFragment)(columns =>
            {
                columns.OpenComponent<RadzenDataGridColumn<SubProjectModel>>(46);
                columns.AddComponentParameter(47, "Property", "Name");
                columns.AddComponentParameter(48, "Title", "Название");
                // An EditTemplate is rendered only for the row currently in edit mode, in place of
                // the plain property value.
                columns.AddAttribute(49, "EditTemplate", (RenderFragment<SubProjectModel>)(model => editor =>
                {
                    editor.OpenComponent<RadzenTextBox>(50);
                    editor.AddComponentParameter(51, "Style", "width:100%; display: block");
                    // This Name is the key that both validators below refer to through their
                    // Component parameter. Renaming one without the other detaches the validation.
                    editor.AddComponentParameter(52, "Name", "Name");
                    editor.AddComponentParameter(53, "Value", model.Name);
                    editor.AddComponentParameter(54, "ValueChanged", EventCallback.Factory.Create<string>(this, value => model.Name = value));
                    // ValueExpression identifies the model field to the form's validation, so the
                    // validators can report against it.
                    editor.AddComponentParameter(55, "ValueExpression", (Expression<Func<string>>)(() => model.Name));
                    editor.CloseComponent();
                    editor.AddMarkupContent(56, "\r\n                ");
                    editor.OpenComponent<RadzenRequiredValidator>(57);
                    editor.AddComponentParameter(58, "Text", "Необходимо заполнить наименование");
                    editor.AddComponentParameter(59, "Component", "Name");
                    editor.AddComponentParameter(60, "Popup", true);
                    editor.CloseComponent();
                    editor.AddMarkupContent(61, "\r\n                ");
                    editor.OpenComponent<RadzenLengthValidator>(62);
                    editor.AddComponentParameter(63, "Component", "Name");
                    // The limit of 512 also appears in the message below, which formats the same
                    // literal. Change both together or the message will disagree with the check.
                    editor.AddComponentParameter(64, "Max", (int?)512);
                    editor.AddComponentParameter(65, "Text", string.Format("Наименование не должно превышать {0} символов", 512));
                    editor.AddComponentParameter(66, "Popup", true);
                    editor.AddComponentParameter(67, "Style", "position: absolute");
                    editor.CloseComponent();
                }));
                columns.CloseComponent();
                columns.AddMarkupContent(68, "\r\n        ");

                columns.OpenComponent<RadzenDataGridColumn<SubProjectModel>>(69);
                columns.AddComponentParameter(70, "Property", "Description");
                columns.AddComponentParameter(71, "Title", "Описание");
                columns.AddAttribute(72, "EditTemplate", (RenderFragment<SubProjectModel>)(model => editor =>
                {
                    editor.OpenComponent<RadzenTextBox>(73);
                    editor.AddComponentParameter(74, "Style", "width:100%; display: block");
                    editor.AddComponentParameter(75, "Name", "Description");
                    editor.AddComponentParameter(76, "Value", model.Description);
                    editor.AddComponentParameter(77, "ValueChanged", EventCallback.Factory.Create<string>(this, value => model.Description = value));
                    editor.AddComponentParameter(78, "ValueExpression", (Expression<Func<string>>)(() => model.Description));
                    editor.CloseComponent();
                }));
                columns.CloseComponent();
                columns.AddMarkupContent(79, "\r\n        ");

                columns.OpenComponent<RadzenDataGridColumn<SubProjectModel>>(80);
                columns.AddComponentParameter(81, "Property", "ProjectName");
                columns.AddComponentParameter(82, "Title", "Проект");
                columns.AddAttribute(83, "EditTemplate", (RenderFragment<SubProjectModel>)(model => editor =>
                {
                    editor.OpenComponent<DictionaryDropDownDataGrid>(84);
                    editor.AddComponentParameter(85, "EntityName", "Проект");
                    editor.AddComponentParameter(86, "ObjectODataServiceRoute", "ProjectsOdata");
                    // OnProjectChange receives both the newly selected project id and the row
                    // model being edited, so it can update that particular row.
                    editor.AddComponentParameter(87, "SelectedObjectIdChanged", EventCallback.Factory.Create<long?>(this, args => OnProjectChange(args, model)));
                    // ProjectId is passed as a nullable long, matching the dropdown's
                    // SelectedObjectId parameter, so an empty selection is possible.
                    editor.AddComponentParameter(88, "SelectedObjectId", (long?)model.ProjectId);
                    editor.AddComponentParameter(89, "DefaultFilter", ProjectsDefaultFilter);
                    // The reference is reassigned every time an edit template renders.
                    // ProjectsGrid therefore points to the most recently rendered project
                    // dropdown.
                    editor.AddComponentReferenceCapture(90, value => ProjectsGrid = (DictionaryDropDownDataGrid)value);
                    editor.CloseComponent();
                }));
                columns.CloseComponent();
                columns.AddMarkupContent(91, "\r\n        ");

                columns.OpenComponent<RadzenDataGridColumn<SubProjectModel>>(92);
                // Property StartDate drives sorting and filtering for this column, while the cell
                // template shows both the start and end dates.
                columns.AddComponentParameter(93, "Property", "StartDate");
                columns.AddComponentParameter(94, "Title", "Период");
                columns.AddAttribute(95, "Template", (RenderFragment<SubProjectModel>)(model => cell =>
                {
                    // A null date formats to empty text in the interpolation, so the label is
                    // shown with no date after it.
                    cell.AddContent(96, $"Дата начала: {model.StartDate:dd.MM.yyyy}");
                    cell.AddMarkupContent(97, "\r\n                <br>\r\n                ");
                    cell.AddContent(98, $"Дата завершения: {model.EndDate:dd.MM.yyyy}.");
                }));
                columns.AddAttribute(99, "EditTemplate", (RenderFragment<SubProjectModel>)(model => editor =>
                {
                    editor.OpenComponent<RadzenStack>(100);
                    editor.AddComponentParameter(101, "AlignItems", AlignItems.Start);
                    editor.AddComponentParameter(102, "Gap", "1rem");
                    editor.AddAttribute(103, "ChildContent", (RenderFragment)(stack =>
                    {
                        stack.OpenComponent<RadzenLabel>(104);
                        stack.AddComponentParameter(105, "Text", "Дата начала");
                        stack.AddComponentParameter(106, "Component", "StartDate");
                        stack.CloseComponent();
                        stack.AddMarkupContent(107, "\r\n                    ");
                        // AddDatePicker uses sequence numbers 108 through 115. The next frame
                        // therefore starts at 116, and the gap must be kept if the helper gains
                        // parameters.
                        AddDatePicker(stack, 108, "StartDate", model.StartDate, value => model.StartDate = value, () => model.StartDate);
                        stack.AddMarkupContent(116, "\r\n                    ");
                        stack.OpenComponent<RadzenLabel>(117);
                        stack.AddComponentParameter(118, "Text", "Дата завершения");
                        stack.AddComponentParameter(119, "Component", "EndDate");
                        stack.CloseComponent();
                        stack.AddMarkupContent(120, "\r\n                    ");
                        // This picker takes 121 through 128, so the column's closing markup
                        // continues at 129.
                        AddDatePicker(stack, 121, "EndDate", model.EndDate, value => model.EndDate = value, () => model.EndDate);
                    }));
                    editor.CloseComponent();
                }));
                columns.CloseComponent();
                columns.AddMarkupContent(129, "\r\n        ");

                columns.OpenComponent<RadzenDataGridColumn<SubProjectModel>>(130);
                // Sorting and filtering use ActSigningDate only, even though the cell also shows
                // the forecast date.
                columns.AddComponentParameter(131, "Property", "ActSigningDate");
                columns.AddComponentParameter(132, "Title", "Акт");
                columns.AddAttribute(133, "Template", (RenderFragment<SubProjectModel>)(model => cell =>
                {
                    cell.AddContent(134, $"Прогнозная дата подписания: {model.ActSigningForecastDate:dd.MM.yyyy}");
                    cell.AddMarkupContent(135, "\r\n                <br>\r\n                ");
                    cell.AddContent(136, $"Дата подписания: {model.ActSigningDate:dd.MM.yyyy}.");
                }));
                columns.AddAttribute(137, "EditTemplate", (RenderFragment<SubProjectModel>)(model => editor =>
                {
                    editor.OpenComponent<RadzenStack>(138);
                    editor.AddComponentParameter(139, "AlignItems", AlignItems.Start);
                    editor.AddComponentParameter(140, "Gap", "1rem");
                    editor.AddAttribute(141, "ChildContent", (RenderFragment)(stack =>
                    {
                        stack.OpenComponent<RadzenLabel>(142);
                        stack.AddComponentParameter(143, "Text", "Прогнозная дата подписания");
                        stack.AddComponentParameter(144, "Component", "ActSigningForecastDate");
                        stack.CloseComponent();
                        stack.AddMarkupContent(145, "\r\n                    ");
                        // Uses 146 through 153, so the following markup frame is numbered 154.
                        AddDatePicker(stack, 146, "ActSigningForecastDate", model.ActSigningForecastDate, value => model.ActSigningForecastDate = value, () => model.ActSigningForecastDate);
                        stack.AddMarkupContent(154, "\r\n                    ");
                        stack.OpenComponent<RadzenLabel>(155);
                        stack.AddComponentParameter(156, "Text", "Дата подписания");
                        stack.AddComponentParameter(157, "Component", "ActSigningDate");
                        stack.CloseComponent();
                        stack.AddMarkupContent(158, "\r\n                    ");
                        // Uses 159 through 166, which is why the markup after this column closes
                        // is numbered 167.
                        AddDatePicker(stack, 159, "ActSigningDate", model.ActSigningDate, value => model.ActSigningDate = value, () => model.ActSigningDate);
                    }));
                    editor.CloseComponent();
                }));
                columns.CloseComponent();
                columns.AddMarkupContent(167, "\r\n        ");

                // The budget, edit and delete columns are declared inside this AuthorizeView.
                // Users without CanManageSubProjects get a grid without those three columns.
                columns.OpenComponent<AuthorizeView>(168);
                columns.AddComponentParameter(169, "Policy", "CanManageSubProjects");
                columns.AddAttribute(170, "ChildContent", (RenderFragment<AuthenticationState>)(context => managed =>
                {
                    managed.OpenComponent<RadzenDataGridColumn<SubProjectModel>>(171);
                    managed.AddComponentParameter(172, "Property", "Budget");
                    managed.AddComponentParameter(173, "Title", "Бюджет, руб.");
                    // N2 shows two decimal places with group separators, using the current
                    // culture. For example, 1234.5 appears as 1,234.50 under the invariant
                    // culture.
                    managed.AddComponentParameter(174, "FormatString", "{0:N2}");
                    managed.AddComponentParameter(175, "TextAlign", TextAlign.Right);
                    managed.AddAttribute(176, "EditTemplate", (RenderFragment<SubProjectModel>)(model => editor =>
                    {
                        editor.OpenComponent<RadzenNumeric<decimal?>>(177);
                        editor.AddComponentParameter(178, "Placeholder", "00.00");
                        // The spinner arrows change the value by 0.01, and the editor accepts null
                        // because the value type is decimal?.
                        editor.AddComponentParameter(179, "Step", "0.01");
                        editor.AddComponentParameter(180, "Class", "w-100");
                        editor.AddComponentParameter(181, "Name", "Budget");
                        editor.AddComponentParameter(182, "Value", model.Budget);
                        editor.AddComponentParameter(183, "ValueChanged", EventCallback.Factory.Create<decimal?>(this, value => model.Budget = value));
                        editor.AddComponentParameter(184, "ValueExpression", (Expression<Func<decimal?>>)(() => model.Budget));
                        editor.CloseComponent();
                    }));
                    managed.CloseComponent();
                    managed.AddMarkupContent(185, "\r\n\r\n            ");

                    // This action column holds no data, so filtering, sorting and column picking
                    // are switched off for it.
                    managed.OpenComponent<RadzenDataGridColumn<SubProjectModel>>(186);
                    managed.AddComponentParameter(187, "Filterable", false);
                    managed.AddComponentParameter(188, "Sortable", false);
                    managed.AddComponentParameter(189, "Pickable", false);
                    managed.AddComponentParameter(190, "TextAlign", TextAlign.Center);
                    managed.AddComponentParameter(191, "Width", "120px");
                    managed.AddAttribute(192, "Template", (RenderFragment<SubProjectModel>)(model => cell =>
                    {
                        cell.OpenComponent<RadzenButton>(193);
                        cell.AddComponentParameter(194, "Icon", "edit");
                        cell.AddComponentParameter(195, "ButtonStyle", ButtonStyle.Light);
                        cell.AddComponentParameter(196, "Class", "m-1");
                        // Passes this row's model to EditRow, which is what switches the grid into
                        // showing the EditTemplate fragments for the row.
                        cell.AddComponentParameter(197, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, args => EditRow(model)));
                        // Stops the DOM click from bubbling to handlers on the enclosing grid row,
                        // so pressing the button triggers only EditRow.
                        cell.AddEventStopPropagationAttribute(198, "onclick", true);
                        // Beyond the policy check, each row is disabled unless CanManageSubProject
                        // accepts that row's ProjectApproverId. One user can therefore manage some
                        // rows and not others.
                        cell.AddComponentParameter(199, "Disabled", !CanManageSubProject(model.ProjectApproverId));
                        cell.CloseComponent();
                    }));
                    managed.AddAttribute(200, "EditTemplate", (RenderFragment<SubProjectModel>)(model => editor =>
                    {
                        editor.OpenComponent<RadzenButton>(201);
                        editor.AddComponentParameter(202, "Icon", "check");
                        editor.AddComponentParameter(203, "ButtonStyle", ButtonStyle.Primary);
                        editor.AddComponentParameter(204, "Class", "m-1");
                        // The check button hands the edited model to SaveRow. The RowUpdate and
                        // RowCreate callbacks registered on the grid receive the saved row.
                        editor.AddComponentParameter(205, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, args => SaveRow(model)));
                        editor.CloseComponent();
                        editor.AddMarkupContent(206, "\r\n                    ");
                        editor.OpenComponent<RadzenButton>(207);
                        editor.AddComponentParameter(208, "Icon", "close");
                        editor.AddComponentParameter(209, "ButtonStyle", ButtonStyle.Light);
                        editor.AddComponentParameter(210, "Class", "m-1");
                        // The explicit Action<MouseEventArgs> cast picks the synchronous
                        // EventCallback.Factory.Create overload for CancelEdit.
                        editor.AddComponentParameter(211, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, (Action<MouseEventArgs>)(args => CancelEdit(model))));
                        editor.CloseComponent();
                    }));
                    managed.CloseComponent();
                    managed.AddMarkupContent(212, "\r\n            ");

                    managed.OpenComponent<RadzenDataGridColumn<SubProjectModel>>(213);
                    managed.AddComponentParameter(214, "Filterable", false);
                    managed.AddComponentParameter(215, "Sortable", false);
                    managed.AddComponentParameter(216, "Pickable", false);
                    managed.AddComponentParameter(217, "TextAlign", TextAlign.Center);
                    managed.AddComponentParameter(218, "Width", "60px");
                    managed.AddAttribute(219, "Template", (RenderFragment<SubProjectModel>)(model => cell =>
                    {
                        cell.OpenComponent<RadzenButton>(220);
                        cell.AddComponentParameter(221, "ButtonStyle", ButtonStyle.Danger);
                        cell.AddComponentParameter(222, "Icon", "delete");
                        cell.AddComponentParameter(223, "Class", "m-1");
                        // Delete appears in both the display and edit templates, so a row can be
                        // deleted while it is being edited. Both copies carry the same approver
                        // check.
                        cell.AddComponentParameter(224, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, args => DeleteRow(model)));
                        cell.AddEventStopPropagationAttribute(225, "onclick", true);
                        cell.AddComponentParameter(226, "Disabled", !CanManageSubProject(model.ProjectApproverId));
                        cell.CloseComponent();
                    }));
                    managed.AddAttribute(227, "EditTemplate", (RenderFragment<SubProjectModel>)(model => editor =>
                    {
                        editor.OpenComponent<RadzenButton>(228);
                        editor.AddComponentParameter(229, "ButtonStyle", ButtonStyle.Danger);
                        editor.AddComponentParameter(230, "Icon", "delete");
                        editor.AddComponentParameter(231, "Class", "m-1");
                        editor.AddComponentParameter(232, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, args => DeleteRow(model)));
                        editor.AddComponentParameter(233, "Disabled", !CanManageSubProject(model.ProjectApproverId));
                        editor.CloseComponent();
                    }));
                    managed.CloseComponent();
                }));
                columns.CloseComponent();
            }));
            // The reference capture comes after all grid parameters and child fragments and before
            // CloseComponent, as the builder requires. It gives inherited members a handle to this
            // grid instance.
            builder.AddComponentReferenceCapture(234, value => Grid = (RadzenDataGridEx<SubProjectModel>)value);
            builder.CloseComponent();
        }

        /// <summary>
        /// Adds a nullable date picker that occupies eight consecutive sequence numbers, from
        /// sequence to sequence + 7. Callers must leave that whole range unused in the same
        /// fragment. Its dd.MM.yyyy format matches the display templates, and AllowClear lets the
        /// user set the date back to null.
        /// </summary>
        private void AddDatePicker(RenderTreeBuilder builder, int sequence, string name, DateTime? value,
            Action<DateTime?> setValue, Expression<Func<DateTime?>> valueExpression)
        {
            builder.OpenComponent<RadzenDatePicker<DateTime?>>(sequence);
            builder.AddComponentParameter(sequence + 1, "DateFormat", "dd.MM.yyyy");
            builder.AddComponentParameter(sequence + 2, "Class", "w-100");
            builder.AddComponentParameter(sequence + 3, "Name", name);
            builder.AddComponentParameter(sequence + 4, "AllowClear", true);
            builder.AddComponentParameter(sequence + 5, "Value", value);
            // The callback is created with this component as receiver, so the page re-renders
            // after setValue writes the new date into the model.
            builder.AddComponentParameter(sequence + 6, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, setValue));
            // Links the picker to the model property for form validation, in the same way as the
            // text and numeric editors above.
            builder.AddComponentParameter(sequence + 7, "ValueExpression", valueExpression);
            builder.CloseComponent();
        }
    }
}
