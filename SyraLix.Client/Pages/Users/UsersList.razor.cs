/*
 * Builds the users list page directly through render-tree calls: a page title, a heading, an add
 * button and a paged grid of UserModel rows. Its data, loading flag, count, cell styling and load
 * callback come from the inherited UsersListBase. Opening the route requires the CanViewUsers
 * policy. The add button and the per-row action column are each wrapped in an AuthorizeView for
 * CanManageUsers, so users without that policy see the grid without any editing controls. Row
 * buttons pass their row's model to the base class's edit, lock and unlock handlers, and the
 * rendered grid instance is captured into Grid.
 */
using System.Security.Claims;
using SyraLix.Client.Pages.Components;
using SyraLix.Client.Services;
using SyraLix.Client.Services.Notifications;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.Users;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen;
using Radzen.Blazor;
using static System.Net.Mime.MediaTypeNames;
using MouseEventArgs = Microsoft.AspNetCore.Components.Web.MouseEventArgs;

namespace SyraLix.Client.Pages.Users
{
    /// <summary>
    /// Policy names are plain strings and must match policies registered in the application's
    /// authorization setup.
    /// </summary>
    [Authorize(Policy = "CanViewUsers")]
    [Route("/userslist")]
    public class UsersList : UsersListBase
    {
        /// <summary>
        /// Shared by both AuthorizeView blocks, so the add button and the row actions are always
        /// gated by the same policy.
        /// </summary>
        private const string ManageUsersPolicy = "CanManageUsers";

        /// <summary>
        /// Each builder call carries a literal sequence number that Blazor's diff uses to match
        /// frames between renders; the numbers here run from 0 to 107 without reuse, so any new
        /// frame needs a fresh number that stays fixed to its code position.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Пользователи")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n");

            builder.OpenComponent<FormPageName>(4);
            builder.AddComponentParameter(5, "Name", "Пользователи");
            builder.CloseComponent();
            builder.AddMarkupContent(6, "\r\n\r\n");

            // AuthorizeView renders its ChildContent only when the current user satisfies the
            // policy; the authentication-state context argument is not used.
            builder.OpenComponent<AuthorizeView>(7);
            builder.AddComponentParameter(8, "Policy", ManageUsersPolicy);
            builder.AddAttribute(9, "ChildContent", (RenderFragment<AuthenticationState>)(context => content =>
            {
                content.OpenComponent<RadzenButton>(10);
                content.AddComponentParameter(11, "Icon", "add_circle_outline");
                content.AddComponentParameter(12, "style", "margin-bottom: 10px");
                content.AddComponentParameter(13, "Text", "Добавить нового пользователя");
                content.AddComponentParameter(14, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, InsertRow));
                content.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(15, "\r\n");

            // Radzen calls LoadData when the user pages, sorts or filters, and uses Count for the
            // pager, so Objects holds only the rows supplied by the base class's LoadData.
            builder.OpenComponent<RadzenDataGridEx<UserModel>>(16);
            builder.AddComponentParameter(17, "PageSize", 20);
            builder.AddComponentParameter(18, "Data", (IEnumerable<UserModel>)Objects);
            builder.AddComponentParameter(19, "IsLoading", IsLoading);
            builder.AddComponentParameter(20, "Count", Count);
            // CellRender from the base class is invoked for every cell as it is rendered.
            builder.AddComponentParameter(21, "CellRender", (Action<DataGridCellRenderEventArgs<UserModel>>)CellRender);
            builder.AddComponentParameter(22, "LoadData", EventCallback.Factory.Create<LoadDataArgs>(this, LoadData));
            builder.AddAttribute(23, "Columns", (RenderFragment)(columns =>
            {
                columns.OpenComponent<RadzenDataGridColumn<UserModel>>(24);
                // Property values are strings matched by name against UserModel, so renaming a
                // model property requires updating these strings as well.
                columns.AddComponentParameter(25, "Property", "LastName");
                columns.AddComponentParameter(26, "Title", "Фамилия");
                columns.CloseComponent();
                columns.AddMarkupContent(27, "\r\n        ");

                columns.OpenComponent<RadzenDataGridColumn<UserModel>>(28);
                columns.AddComponentParameter(29, "Property", "FirstName");
                columns.AddComponentParameter(30, "Title", "Имя");
                columns.CloseComponent();
                columns.AddMarkupContent(31, "\r\n        ");

                columns.OpenComponent<RadzenDataGridColumn<UserModel>>(32);
                columns.AddComponentParameter(33, "Property", "MidName");
                columns.AddComponentParameter(34, "Title", "Отчество");
                columns.CloseComponent();
                columns.AddMarkupContent(35, "\r\n        ");

                columns.OpenComponent<RadzenDataGridColumn<UserModel>>(36);
                columns.AddComponentParameter(37, "Property", "DateOfBirth");
                columns.AddComponentParameter(38, "Title", "Дата Рождения");
                columns.AddComponentParameter(39, "Width", "180px");
                // The template replaces the default cell text: a missing date renders as an empty
                // string, and a present one renders in dd.MM.yyyy form.
                columns.AddAttribute(40, "Template", (RenderFragment<UserModel>)(model => cell =>
                {
                    cell.AddContent(41, model.DateOfBirth.HasValue ? model.DateOfBirth.Value.ToString("dd.MM.yyyy") : "");
                    // Fourteen days is the cutoff: with 10 days left, the countdown div gets the
                    // text-success class; with 15 days, it renders without a class. The countdown
                    // text is the same in both branches.
                    if (model.GetDaysToNextBirthday() <= 14)
                    {
                        cell.OpenElement(42, "div");
                        cell.AddAttribute(43, "class", "text-success");
                        cell.AddMarkupContent(44, "ДР через ");
                        cell.AddContent(45, model.GetDaysToNextBirthday());
                        cell.AddMarkupContent(46, " дней");
                        cell.CloseElement();
                    }
                    else
                    {
                        cell.OpenElement(47, "div");
                        cell.AddMarkupContent(48, "ДР через ");
                        cell.AddContent(49, model.GetDaysToNextBirthday());
                        cell.AddMarkupContent(50, " дней");
                        cell.CloseElement();
                    }
                }));
                columns.CloseComponent();
                columns.AddMarkupContent(51, "\r\n        ");

                columns.OpenComponent<RadzenDataGridColumn<UserModel>>(52);
                columns.AddComponentParameter(53, "Property", "Position");
                columns.AddComponentParameter(54, "Title", "Должность");
                columns.CloseComponent();
                columns.AddMarkupContent(55, "\r\n        ");

                columns.OpenComponent<RadzenDataGridColumn<UserModel>>(56);
                columns.AddComponentParameter(57, "Property", "UserName");
                columns.AddComponentParameter(58, "Title", "Логин");
                columns.CloseComponent();
                columns.AddMarkupContent(59, "\r\n        ");

                columns.OpenComponent<RadzenDataGridColumn<UserModel>>(60);
                columns.AddComponentParameter(61, "Property", "Email");
                columns.AddComponentParameter(62, "Title", "Email");
                columns.CloseComponent();
                columns.AddMarkupContent(63, "\r\n        ");

                columns.OpenComponent<RadzenDataGridColumn<UserModel>>(64);
                columns.AddComponentParameter(65, "Property", "LockoutEnd");
                columns.AddComponentParameter(66, "Title", "Заблокирован до");
                columns.CloseComponent();
                columns.AddMarkupContent(67, "\r\n        ");

                columns.OpenComponent<RadzenDataGridColumn<UserModel>>(68);
                columns.AddComponentParameter(69, "Property", "RoleNames");
                columns.AddComponentParameter(70, "Title", "Роли");
                // RoleNames is excluded from sorting, while the other data columns keep the grid's
                // default sorting behaviour.
                columns.AddComponentParameter(71, "Sortable", false);
                columns.CloseComponent();
                columns.AddMarkupContent(72, "\r\n        ");

                // Wrapping the column in AuthorizeView means the action column is not emitted at
                // all for users without the manage policy, rather than being rendered empty.
                columns.OpenComponent<AuthorizeView>(73);
                columns.AddComponentParameter(74, "Policy", ManageUsersPolicy);
                columns.AddAttribute(75, "ChildContent", (RenderFragment<AuthenticationState>)(context => actions =>
                {
                    actions.OpenComponent<RadzenDataGridColumn<UserModel>>(76);
                    // Filtering, sorting and column picking are disabled because this column holds
                    // buttons, not a data property.
                    actions.AddComponentParameter(77, "Filterable", false);
                    actions.AddComponentParameter(78, "Sortable", false);
                    actions.AddComponentParameter(79, "Pickable", false);
                    actions.AddComponentParameter(80, "TextAlign", TextAlign.Center);
                    actions.AddComponentParameter(81, "Width", "120px");
                    actions.AddAttribute(82, "Template", (RenderFragment<UserModel>)(model => buttons =>
                    {
                        buttons.OpenComponent<RadzenButton>(83);
                        buttons.AddComponentParameter(84, "Icon", "edit");
                        buttons.AddComponentParameter(85, "ButtonStyle", ButtonStyle.Light);
                        buttons.AddComponentParameter(86, "Class", "m-1");
                        // Each lambda captures the model of its own row, so every button acts on
                        // the user shown in that row.
                        buttons.AddComponentParameter(87, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, args => EditRow(model)));
                        // Stops the click from bubbling up to the enclosing row element.
                        buttons.AddEventStopPropagationAttribute(88, "onclick", true);
                        buttons.CloseComponent();
                        buttons.AddMarkupContent(89, "\r\n                    ");

                        buttons.OpenComponent<RadzenButton>(90);
                        buttons.AddComponentParameter(91, "Icon", "lock");
                        buttons.AddComponentParameter(92, "ButtonStyle", ButtonStyle.Danger);
                        buttons.AddComponentParameter(93, "title", "Заблокировать");
                        buttons.AddComponentParameter(94, "Class", "m-1");
                        buttons.AddComponentParameter(95, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, args => LockUser(model)));
                        buttons.AddEventStopPropagationAttribute(96, "onclick", true);
                        // The lock and unlock buttons use opposite Visible conditions on
                        // LockoutEnd, so each row shows exactly one of the two.
                        buttons.AddComponentParameter(97, "Visible", !model.LockoutEnd.HasValue);
                        buttons.CloseComponent();
                        buttons.AddMarkupContent(98, "\r\n                    ");

                        buttons.OpenComponent<RadzenButton>(99);
                        buttons.AddComponentParameter(100, "Icon", "lock_open");
                        buttons.AddComponentParameter(101, "ButtonStyle", ButtonStyle.Success);
                        buttons.AddComponentParameter(102, "title", "Разблокировать");
                        buttons.AddComponentParameter(103, "Class", "m-1");
                        buttons.AddComponentParameter(104, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, args => UnlockUser(model)));
                        buttons.AddEventStopPropagationAttribute(105, "onclick", true);
                        buttons.AddComponentParameter(106, "Visible", model.LockoutEnd.HasValue);
                        buttons.CloseComponent();
                    }));
                    actions.CloseComponent();
                }));
                columns.CloseComponent();
            }));
            // The capture has to sit inside the grid's component frame, before CloseComponent;
            // Grid stays null until the first render has completed.
            builder.AddComponentReferenceCapture(107, value => Grid = (RadzenDataGridEx<UserModel>)value);
            builder.CloseComponent();
        }
    }
}
