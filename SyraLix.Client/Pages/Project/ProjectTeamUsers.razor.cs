/*
 * Shows the members of a project team in an editable Radzen data grid, with an add button above
 * the grid and delete, save and cancel buttons on each row. The grid reads Users and Count from
 * ProjectTeamUsersBase, and each button calls a base method (InsertRow, OnCreateRow, SaveRow,
 * DeleteRow or CancelEdit), passing the row model it belongs to where the method takes one. Both
 * the add button and the action column sit inside AuthorizeView blocks for the CanViewProjects
 * policy, so users without that policy see the list without these controls. In edit mode the user
 * cell becomes a dropdown that writes the chosen id straight onto the row model, and the grid
 * instance is captured into Grid.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Radzen.Blazor;
using SyraLix.Client.Pages.Components;
using SyraLix.Shared.Models.ProjectTeams;
using Microsoft.AspNetCore.Components.Authorization;
using SyraLix.Client.Shared;

namespace SyraLix.Client.Pages.Project;

[Layout(typeof(ProjectLayout))]
public class ProjectTeamUsers : ProjectTeamUsersBase
{
    /// <summary>
    /// Order matters in this tree. The add button precedes the grid, and the grid's reference
    /// capture has to come after its parameters and child content but before the grid is closed,
    /// which is why it is added last.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<Microsoft.AspNetCore.Components.Authorization.AuthorizeView>(0);
        // AuthorizeView renders its child content only when the current user satisfies the
        // CanViewProjects policy. No alternative content is given, so other users get no button at
        // all.
        __builder.AddComponentParameter(1, "Policy", "CanViewProjects");
        __builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.Authorization.AuthenticationState>)((Microsoft.AspNetCore.Components.Authorization.AuthenticationState context) => (Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) => {
            __builder2.OpenComponent<Radzen.Blazor.RadzenButton>(3);
            __builder2.AddComponentParameter(4, "Icon", "add_circle_outline");
            __builder2.AddComponentParameter(5, "style", "margin-bottom: 10px");
            __builder2.AddComponentParameter(6, "Text", "Добавить пользователя");
            // The handler takes no arguments, so the mouse event data is dropped and InsertRow is
            // called as it is. Its task completes before the component re-renders for this event.
            __builder2.AddComponentParameter(7, "Click", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>((object)this, new System.Func<System.Threading.Tasks.Task>(
this.InsertRow))));
            // Disabled while ObjectToInsert holds a row, so only one new row can be pending at a
            // time. The button becomes clickable again once ObjectToInsert is null.
            __builder2.AddComponentParameter(8, "Disabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>((object)this.ObjectToInsert != null));
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(9, "\r\n\r\n");
        __builder.OpenComponent<SyraLix.Client.Pages.Components.RadzenDataGridEx<SyraLix.Shared.Models.ProjectTeams.ProjectTeamUserModel>>(10);
        // Twenty rows per page. Count is passed explicitly from the base instead of being derived
        // from Users, so paging totals follow whatever value the base holds in Count.
        __builder.AddComponentParameter(11, "PageSize", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(20));
        __builder.AddComponentParameter(12, "Data", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<SyraLix.Shared.Models.ProjectTeams.ProjectTeamUserModel>>(this.Users));
        // When the grid creates a row, it hands the new ProjectTeamUserModel to OnCreateRow. This
        // is where a freshly inserted row reaches the base.
        __builder.AddComponentParameter(13, "RowCreate", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<SyraLix.Shared.Models.ProjectTeams.ProjectTeamUserModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<SyraLix.Shared.Models.ProjectTeams.ProjectTeamUserModel>(this, new System.Func<SyraLix.Shared.Models.ProjectTeams.ProjectTeamUserModel, System.Threading.Tasks.Task>(
this.OnCreateRow))));
        __builder.AddComponentParameter(14, "Count", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(Count));
        __builder.AddAttribute(15, "Columns", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) => {
            __builder2.OpenComponent<Radzen.Blazor.RadzenDataGridColumn<SyraLix.Shared.Models.ProjectTeams.ProjectTeamUserModel>>(16);
            // The cell shows Name, but sorting and filtering use LastName. Rows are therefore
            // ordered by LastName, and a filter typed into this column is matched against LastName
            // rather than the displayed text.
            __builder2.AddComponentParameter(17, "Property", "Name");
            __builder2.AddComponentParameter(18, "SortProperty", "LastName");
            __builder2.AddComponentParameter(19, "FilterProperty", "LastName");
            __builder2.AddComponentParameter(20, "Title", "Пользователь");
            __builder2.AddAttribute(21, "Template", (Microsoft.AspNetCore.Components.RenderFragment<SyraLix.Shared.Models.ProjectTeams.ProjectTeamUserModel>)((SyraLix.Shared.Models.ProjectTeams.ProjectTeamUserModel model) => (Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                __builder3.AddContent(22, model.Name);
            }
            ));
            // While a row is being edited, the user cell becomes a dropdown that loads users
            // through the UsersOdata route. SelectedObjectId and SelectedObjectIdChanged together
            // form a hand-written two-way binding on model.UserId, and SelectedValue supplies
            // model.Name as the text for the current choice.
            __builder2.AddAttribute(23, "EditTemplate", (Microsoft.AspNetCore.Components.RenderFragment<SyraLix.Shared.Models.ProjectTeams.ProjectTeamUserModel>)((SyraLix.Shared.Models.ProjectTeams.ProjectTeamUserModel model) => (Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                __builder3.OpenComponent<SyraLix.Client.Pages.Components.UserDropDownDataGrid>(24);
                __builder3.AddComponentParameter(25, "EntityName", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("Пользователь"));
                __builder3.AddComponentParameter(26, "ObjectODataServiceRoute", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("UsersOdata"));
                __builder3.AddComponentParameter(27, "SelectedObjectIdChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<string>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, (System.Action<string>)((args) =>
                {
                    // Writes the picked id directly onto the row object being edited. The change
                    // lives on that instance until SaveRow or CancelEdit is called for the row.
                    model.UserId = args;
                }))));
                __builder3.AddComponentParameter(28, "SelectedObjectId", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(model.UserId));
                __builder3.AddComponentParameter(29, "Name", "UserId");
                // Marks the dropdown as requiring a value, under the field name UserId.
                __builder3.AddComponentParameter(30, "Required", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                __builder3.AddComponentParameter(31, "SelectedValue", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(model.Name));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(32, "\r\n        ");
            __builder2.OpenComponent<Radzen.Blazor.RadzenDataGridColumn<SyraLix.Shared.Models.ProjectTeams.ProjectTeamUserModel>>(33);
            // Email is a plain bound column 160 pixels wide with no edit template of its own, so
            // it is not changed in edit mode.
            __builder2.AddComponentParameter(34, "Property", "Email");
            __builder2.AddComponentParameter(35, "Title", "Email");
            __builder2.AddComponentParameter(36, "Width", "160px");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(37, "\r\n        ");
            // The whole action column is wrapped in an AuthorizeView, so for users outside
            // CanViewProjects the column itself is absent, not just empty.
            __builder2.OpenComponent<Microsoft.AspNetCore.Components.Authorization.AuthorizeView>(38);
            __builder2.AddComponentParameter(39, "Policy", "CanViewProjects");
            __builder2.AddAttribute(40, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.Authorization.AuthenticationState>)((Microsoft.AspNetCore.Components.Authorization.AuthenticationState context) => (Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                __builder3.OpenComponent<Radzen.Blazor.RadzenDataGridColumn<SyraLix.Shared.Models.ProjectTeams.ProjectTeamUserModel>>(41);
                // The action column is excluded from filtering, sorting and the column picker; it
                // holds buttons, not row data.
                __builder3.AddComponentParameter(42, "Filterable", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
                __builder3.AddComponentParameter(43, "Sortable", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
                __builder3.AddComponentParameter(44, "Pickable", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
                __builder3.AddComponentParameter(45, "TextAlign", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Radzen.TextAlign>(Radzen.TextAlign.Center));
                __builder3.AddComponentParameter(46, "Width", "100px");
                __builder3.AddAttribute(47, "Template", (Microsoft.AspNetCore.Components.RenderFragment<SyraLix.Shared.Models.ProjectTeams.ProjectTeamUserModel>)((SyraLix.Shared.Models.ProjectTeams.ProjectTeamUserModel model) => (Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) => {
                    __builder4.OpenComponent<Radzen.Blazor.RadzenButton>(48);
                    __builder4.AddComponentParameter(49, "ButtonStyle", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Radzen.ButtonStyle>(Radzen.ButtonStyle.Danger));
                    __builder4.AddComponentParameter(50, "title", "Удалить");
                    __builder4.AddComponentParameter(51, "Icon", "delete");
                    __builder4.AddComponentParameter(52, "Class", "m-1");
                    // The lambda captures this row's model, so each delete button calls DeleteRow
                    // for its own row. The mouse event data is ignored.
                    __builder4.AddComponentParameter(53, "Click", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (System.Func<Microsoft.AspNetCore.Components.Web.MouseEventArgs, System.Threading.Tasks.Task>) ((args) => this.DeleteRow(model)))));
                    // Stops the click from bubbling to the enclosing row, so pressing delete does
                    // not also reach click handlers on the row.
                    __builder4.AddEventStopPropagationAttribute(54, "onclick", true);
                    __builder4.CloseComponent();
                }
                ));
                // In edit mode the delete button is replaced by a confirm button and a cancel
                // button for the same row model.
                __builder3.AddAttribute(55, "EditTemplate", (Microsoft.AspNetCore.Components.RenderFragment<SyraLix.Shared.Models.ProjectTeams.ProjectTeamUserModel>)((SyraLix.Shared.Models.ProjectTeams.ProjectTeamUserModel model) => (Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) => {
                    __builder4.OpenComponent<Radzen.Blazor.RadzenButton>(56);
                    __builder4.AddComponentParameter(57, "Icon", "check");
                    __builder4.AddComponentParameter(58, "ButtonStyle", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Radzen.ButtonStyle>(Radzen.ButtonStyle.Primary));
                    __builder4.AddComponentParameter(59, "Class", "m-1");
                    // SaveRow receives the model that the dropdown has already updated, so the
                    // chosen UserId is on it when saving starts.
                    __builder4.AddComponentParameter(60, "Click", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (System.Func<Microsoft.AspNetCore.Components.Web.MouseEventArgs, System.Threading.Tasks.Task>) ((args) => this.SaveRow(model)))));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(61, "\r\n                    ");
                    __builder4.OpenComponent<Radzen.Blazor.RadzenButton>(62);
                    __builder4.AddComponentParameter(63, "Icon", "close");
                    __builder4.AddComponentParameter(64, "ButtonStyle", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Radzen.ButtonStyle>(Radzen.ButtonStyle.Light));
                    __builder4.AddComponentParameter(65, "Class", "m-1");
                    __builder4.AddComponentParameter(66, "Click", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (System.Action<Microsoft.AspNetCore.Components.Web.MouseEventArgs>)((args) =>
                    {
                        // CancelEdit is called synchronously, which is why this callback wraps an
                        // Action rather than a task-returning function.
                        CancelEdit(model);
                    }))));
                    __builder4.CloseComponent();
                }
                ));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        // Stores the grid instance in Grid once the grid has rendered. Until the first render
        // completes, Grid is still unassigned, so code that uses it can rely on it only after that
        // point.
        __builder.AddComponentReferenceCapture(67, (__value) => {
            #pragma warning disable 1601, 612
            Grid = (SyraLix.Client.Pages.Components.RadzenDataGridEx<SyraLix.Shared.Models.ProjectTeams.ProjectTeamUserModel>)__value;
            #pragma warning restore 1601, 612
        }
        );
        __builder.CloseComponent();
    }
}
