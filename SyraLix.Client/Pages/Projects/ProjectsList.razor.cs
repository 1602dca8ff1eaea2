/*
 * Shows projects in a paged grid that can be edited in place, and the page is open only to users
 * who pass the view-projects policy. BuildRenderTree lays out the title, heading, add button and
 * grid, and binds the grid's data, count, loading flag and its load, create and update callbacks
 * to members of ProjectsListBase. BuildColumns adds a display template and an edit template for
 * each visible field. It also nests BuildManageColumns inside a second policy check, so only users
 * who may manage projects get the action and delete columns. Edit controls write straight into the
 * row's ProjectModel, and saving, cancelling, deleting and the logo and API actions are handed to
 * base-class methods.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using SyraLix.Client.Pages.Components;
using SyraLix.Shared.Models.Projects;
using Radzen;
using Radzen.Blazor;
namespace SyraLix.Client.Pages.Projects
{
    /// <summary>
    ///     Список проекты
    /// </summary>
    [Authorize(Policy = "CanViewProjects")]
    [Route("/projectslist")]
    public class ProjectsList : ProjectsListBase
    {
        /// <summary>
        /// Used both as the length validator's Max and inside its message, so the limit and the
        /// text stay in step: a name of 513 characters is rejected and the popup says 512.
        /// </summary>
        private const int NameMaxLength = 512;

        /// <summary>
        /// The integer passed with each frame is its sequence number, which Blazor uses to match
        /// frames between renders. Each position keeps its own constant number, and a new frame
        /// should take an unused one instead of shifting the existing ones.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            // The PageTitle content sets the browser tab title, while FormPageName below draws the
            // visible heading with the same text.
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Проекты")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n");

            builder.OpenComponent<FormPageName>(4);
            builder.AddComponentParameter(5, "Name", "Проекты");
            builder.CloseComponent();
            builder.AddMarkupContent(6, "\r\n\r\n");

            // The toolbar fragment renders only for users who satisfy the manage-projects policy.
            // The AuthenticationState context it receives goes unused.
            builder.OpenComponent<AuthorizeView>(7);
            builder.AddComponentParameter(8, "Policy", "CanManageProjects");
            builder.AddAttribute(9, "ChildContent", (RenderFragment<AuthenticationState>)(context => toolbar =>
            {
                toolbar.OpenComponent<RadzenButton>(10);
                toolbar.AddComponentParameter(11, "Icon", "add_circle_outline");
                toolbar.AddComponentParameter(12, "style", "margin-bottom: 10px");
                toolbar.AddComponentParameter(13, "Text", "Добавить новый проект");
                toolbar.AddComponentParameter(14, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, InsertRow));
                // The button stays disabled while ObjectToInsert holds a value, so this button
                // allows only one pending new row at a time.
                toolbar.AddComponentParameter(15, "Disabled", ObjectToInsert != null);
                toolbar.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(16, "\r\n\r\n");

            // The grid runs in LoadData mode: paging, sorting and filtering raise LoadData, which
            // is expected to refill Objects and Count. Count is the total number of records, from
            // which the grid computes pages of 20.
            builder.OpenComponent<RadzenDataGridEx<ProjectModel>>(17);
            builder.AddComponentParameter(18, "PageSize", 20);
            builder.AddComponentParameter(19, "Data", (IEnumerable<ProjectModel>)Objects);
            builder.AddComponentParameter(20, "RowUpdate", EventCallback.Factory.Create<ProjectModel>(this, OnUpdateRow));
            builder.AddComponentParameter(21, "RowCreate", EventCallback.Factory.Create<ProjectModel>(this, OnCreateRow));
            builder.AddComponentParameter(22, "IsLoading", IsLoading);
            builder.AddComponentParameter(23, "Count", Count);
            builder.AddComponentParameter(24, "LoadData", EventCallback.Factory.Create<LoadDataArgs>(this, LoadData));
            // Columns is passed as a method-group fragment, so the column definitions are rebuilt
            // each time the grid renders them.
            builder.AddAttribute(25, "Columns", (RenderFragment)BuildColumns);
            // The reference is assigned only after the grid has rendered, so Grid is null until
            // then, and any base-class code that calls into it must run after the first render.
            builder.AddComponentReferenceCapture(162, value => Grid = (RadzenDataGridEx<ProjectModel>)value);
            builder.CloseComponent();
        }

        private void BuildColumns(RenderTreeBuilder columns)
        {
            columns.OpenComponent<RadzenDataGridColumn<ProjectModel>>(26);
            columns.AddComponentParameter(27, "Width", "60px");
            columns.AddComponentParameter(28, "ColumnPickerTitle", "Логотип");
            columns.AddComponentParameter(29, "Filterable", false);
            columns.AddComponentParameter(30, "Sortable", false);
            // The logo cell uses model.Logo directly as the image source and shows the project
            // name as alt text and tooltip.
            columns.AddAttribute(31, "Template", (RenderFragment<ProjectModel>)(model => cell =>
            {
                cell.OpenElement(32, "img");
                cell.AddAttribute(33, "class", "card-img-top");
                cell.AddAttribute(34, "src", model.Logo);
                cell.AddAttribute(35, "alt", model.Name);
                cell.AddAttribute(36, "title", model.Name);
                cell.AddAttribute(37, "style", "width: 48px; height: 48px;");
                cell.CloseElement();
            }));
            columns.CloseComponent();
            columns.AddMarkupContent(38, "\r\n        ");

            columns.OpenComponent<RadzenDataGridColumn<ProjectModel>>(39);
            columns.AddComponentParameter(40, "Property", "Name");
            columns.AddComponentParameter(41, "Title", "Название");
            // The display template turns the name into a relative link to the project's main page,
            // for example Id 42 gives project/42/main.
            columns.AddAttribute(1000, "Template", (RenderFragment<ProjectModel>)(model => cell =>
            {
                cell.OpenElement(0, "a");
                cell.AddAttribute(1, "href", $"project/{model.Id}/main");
                cell.AddContent(2, model.Name);
                cell.CloseElement();
            }));
            // The text box is named "Name", and both validators below find it by that string
            // through Component, so renaming one without the other breaks validation. ValueChanged
            // writes each keystroke straight into the row object before the row is saved.
            columns.AddAttribute(42, "EditTemplate", (RenderFragment<ProjectModel>)(model => cell =>
            {
                cell.OpenComponent<RadzenTextBox>(43);
                cell.AddComponentParameter(44, "Style", "width:100%; display: block");
                cell.AddComponentParameter(45, "Name", "Name");
                cell.AddComponentParameter(46, "Value", model.Name);
                cell.AddComponentParameter(47, "ValueChanged", EventCallback.Factory.Create<string>(this, value => model.Name = value));
                cell.AddComponentParameter(48, "ValueExpression", (Expression<System.Func<string>>)(() => model.Name));
                cell.CloseComponent();
                cell.AddMarkupContent(49, "\r\n                ");

                // An empty name shows this popup and keeps the row from being committed.
                cell.OpenComponent<RadzenRequiredValidator>(50);
                cell.AddComponentParameter(51, "Text", "Необходимо заполнить наименование");
                cell.AddComponentParameter(52, "Component", "Name");
                cell.AddComponentParameter(53, "Popup", true);
                cell.CloseComponent();
                cell.AddMarkupContent(54, "\r\n                ");

                // The absolute position lets the length popup overlay the cell rather than push
                // the row layout.
                cell.OpenComponent<RadzenLengthValidator>(55);
                cell.AddComponentParameter(56, "Component", "Name");
                cell.AddComponentParameter(57, "Max", (int?)NameMaxLength);
                cell.AddComponentParameter(58, "Text", $"Наименование не должно превышать {NameMaxLength} символов");
                cell.AddComponentParameter(59, "Popup", true);
                cell.AddComponentParameter(60, "Style", "position: absolute");
                cell.CloseComponent();
            }));
            columns.CloseComponent();
            columns.AddMarkupContent(61, "\r\n        ");

            columns.OpenComponent<RadzenDataGridColumn<ProjectModel>>(62);
            columns.AddComponentParameter(63, "Property", "CustomerName");
            columns.AddComponentParameter(64, "Title", "Заказчик");
            // The customer picker lists organizations from the OrganizationsOdata route and writes
            // back only the nullable numeric CustomerId. CustomerName is passed in so the current
            // choice can be shown when editing starts.
            columns.AddAttribute(65, "EditTemplate", (RenderFragment<ProjectModel>)(model => cell =>
            {
                cell.OpenComponent<DictionaryDropDownDataGrid>(66);
                cell.AddComponentParameter(67, "EntityName", "Организация");
                cell.AddComponentParameter(68, "ObjectODataServiceRoute", "OrganizationsOdata");
                cell.AddComponentParameter(69, "SelectedObjectIdChanged", EventCallback.Factory.Create<long?>(this, (long? id) => model.CustomerId = id));
                cell.AddComponentParameter(70, "SelectedObjectId", model.CustomerId);
                cell.AddComponentParameter(71, "SelectedValue", model.CustomerName);
                cell.CloseComponent();
            }));
            columns.CloseComponent();
            columns.AddMarkupContent(72, "\r\n        ");

            columns.OpenComponent<RadzenDataGridColumn<ProjectModel>>(73);
            columns.AddComponentParameter(74, "Property", "Description");
            columns.AddComponentParameter(75, "Title", "Описание");
            columns.AddAttribute(76, "EditTemplate", (RenderFragment<ProjectModel>)(model => cell =>
            {
                cell.OpenComponent<RadzenTextBox>(77);
                cell.AddComponentParameter(78, "Style", "width:100%; display: block");
                cell.AddComponentParameter(79, "Name", "Description");
                cell.AddComponentParameter(80, "Value", model.Description);
                cell.AddComponentParameter(81, "ValueChanged", EventCallback.Factory.Create<string>(this, value => model.Description = value));
                cell.AddComponentParameter(82, "ValueExpression", (Expression<System.Func<string>>)(() => model.Description));
                cell.CloseComponent();
            }));
            columns.CloseComponent();
            columns.AddMarkupContent(83, "\r\n        ");

            columns.OpenComponent<RadzenDataGridColumn<ProjectModel>>(84);
            columns.AddComponentParameter(85, "Property", "ApproverName");
            columns.AddComponentParameter(86, "Title", "РП");
            columns.AddComponentParameter(87, "Width", "280px");
            // The manager picker takes users from UsersOdata, whose ids are strings, unlike the
            // numeric customer id. Marking it Required and naming it ApproverId makes a manager
            // mandatory for the row.
            columns.AddAttribute(88, "EditTemplate", (RenderFragment<ProjectModel>)(model => cell =>
            {
                cell.OpenComponent<UserDropDownDataGrid>(89);
                cell.AddComponentParameter(90, "EntityName", "Пользователь");
                cell.AddComponentParameter(91, "ObjectODataServiceRoute", "UsersOdata");
                cell.AddComponentParameter(92, "SelectedObjectIdChanged", EventCallback.Factory.Create<string>(this, (string id) => model.ApproverId = id));
                cell.AddComponentParameter(93, "SelectedObjectId", model.ApproverId);
                cell.AddComponentParameter(94, "Name", "ApproverId");
                cell.AddComponentParameter(95, "Required", true);
                // The null-conditional access yields null for SelectedValue if the row model is
                // null, while the other parameters here read model directly.
                cell.AddComponentParameter(96, "SelectedValue", model?.ApproverName);
                cell.CloseComponent();
            }));
            columns.CloseComponent();
            columns.AddMarkupContent(97, "\r\n        ");

            // Wrapping the action columns in AuthorizeView means users without the manage policy
            // get no action or delete columns at all, not just disabled buttons.
            columns.OpenComponent<AuthorizeView>(98);
            columns.AddComponentParameter(99, "Policy", "CanManageProjects");
            columns.AddAttribute(100, "ChildContent", (RenderFragment<AuthenticationState>)(context => BuildManageColumns));
            columns.CloseComponent();
        }

        /// <summary>
        /// Adds two columns: one whose content changes between view mode and edit mode, and a
        /// narrow delete column. Neither can be filtered, sorted or hidden through the column
        /// picker.
        /// </summary>
        private void BuildManageColumns(RenderTreeBuilder columns)
        {
            columns.OpenComponent<RadzenDataGridColumn<ProjectModel>>(101);
            columns.AddComponentParameter(102, "Filterable", false);
            columns.AddComponentParameter(103, "Sortable", false);
            columns.AddComponentParameter(104, "Pickable", false);
            columns.AddComponentParameter(105, "TextAlign", TextAlign.Center);
            columns.AddComponentParameter(106, "Width", "180px");
            // In view mode the row offers edit, set logo and set API. Each button passes its own
            // row model to the matching base-class method.
            columns.AddAttribute(107, "Template", (RenderFragment<ProjectModel>)(model => cell =>
            {
                cell.OpenComponent<RadzenButton>(108);
                cell.AddComponentParameter(109, "Icon", "edit");
                cell.AddComponentParameter(110, "ButtonStyle", ButtonStyle.Light);
                cell.AddComponentParameter(111, "Class", "m-1");
                cell.AddComponentParameter(112, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, args => EditRow(model)));
                // Stopping propagation keeps the button click from also reaching the grid row's
                // own click handling. The same applies to the logo, API and delete buttons in view
                // mode.
                cell.AddEventStopPropagationAttribute(113, "onclick", true);
                cell.CloseComponent();
                cell.AddMarkupContent(114, "\r\n                    ");

                cell.OpenComponent<RadzenButton>(115);
                cell.AddComponentParameter(116, "Icon", "image");
                cell.AddComponentParameter(117, "ButtonStyle", ButtonStyle.Light);
                cell.AddComponentParameter(118, "title", "Установить логотип");
                cell.AddComponentParameter(119, "Class", "m-1");
                cell.AddComponentParameter(120, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, args => AddLogo(model)));
                cell.AddEventStopPropagationAttribute(121, "onclick", true);
                cell.CloseComponent();
                cell.AddMarkupContent(122, "\r\n                    ");

                cell.OpenComponent<RadzenButton>(123);
                cell.AddComponentParameter(124, "Icon", "api");
                cell.AddComponentParameter(125, "ButtonStyle", ButtonStyle.Light);
                cell.AddComponentParameter(126, "title", "Установить API");
                cell.AddComponentParameter(127, "Class", "m-1");
                cell.AddComponentParameter(128, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, args => SetExternalTaskTrackerParameters(model)));
                cell.AddEventStopPropagationAttribute(129, "onclick", true);
                cell.CloseComponent();
            }));
            // In edit mode the check button saves the edited model through SaveRow and the close
            // button hands it to CancelEdit. These two buttons do not stop propagation, unlike the
            // view-mode buttons.
            columns.AddAttribute(130, "EditTemplate", (RenderFragment<ProjectModel>)(model => cell =>
            {
                cell.OpenComponent<RadzenButton>(131);
                cell.AddComponentParameter(132, "Icon", "check");
                cell.AddComponentParameter(133, "ButtonStyle", ButtonStyle.Primary);
                cell.AddComponentParameter(134, "Class", "m-1");
                cell.AddComponentParameter(135, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, args => SaveRow(model)));
                cell.CloseComponent();
                cell.AddMarkupContent(136, "\r\n                    ");

                cell.OpenComponent<RadzenButton>(137);
                cell.AddComponentParameter(138, "Icon", "close");
                cell.AddComponentParameter(139, "ButtonStyle", ButtonStyle.Light);
                cell.AddComponentParameter(140, "Class", "m-1");
                cell.AddComponentParameter(141, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs args) => { CancelEdit(model); }));
                cell.CloseComponent();
            }));
            columns.CloseComponent();
            columns.AddMarkupContent(142, "\r\n            ");

            columns.OpenComponent<RadzenDataGridColumn<ProjectModel>>(143);
            columns.AddComponentParameter(144, "Filterable", false);
            columns.AddComponentParameter(145, "Sortable", false);
            columns.AddComponentParameter(146, "Pickable", false);
            columns.AddComponentParameter(147, "TextAlign", TextAlign.Center);
            columns.AddComponentParameter(148, "Width", "60px");
            columns.AddAttribute(149, "Template", (RenderFragment<ProjectModel>)(model => cell =>
            {
                cell.OpenComponent<RadzenButton>(150);
                cell.AddComponentParameter(151, "ButtonStyle", ButtonStyle.Danger);
                cell.AddComponentParameter(152, "Icon", "delete");
                cell.AddComponentParameter(153, "Class", "m-1");
                cell.AddComponentParameter(154, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, args => DeleteRow(model)));
                cell.AddEventStopPropagationAttribute(155, "onclick", true);
                cell.CloseComponent();
            }));
            // Delete is also offered while a row is in edit mode, including a newly inserted row,
            // and it calls the same DeleteRow as in view mode.
            columns.AddAttribute(156, "EditTemplate", (RenderFragment<ProjectModel>)(model => cell =>
            {
                cell.OpenComponent<RadzenButton>(157);
                cell.AddComponentParameter(158, "ButtonStyle", ButtonStyle.Danger);
                cell.AddComponentParameter(159, "Icon", "delete");
                cell.AddComponentParameter(160, "Class", "m-1");
                cell.AddComponentParameter(161, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, args => DeleteRow(model)));
                cell.CloseComponent();
            }));
            columns.CloseComponent();
        }
    }
}
