/*
 * Renders the organizations list: an add button above a paged, server-loaded grid of
 * OrganizationModel rows. The Name and Description columns edit inline, followed by an
 * edit/save/cancel column and a delete column. The component keeps no state of its own: Objects,
 * Count, IsLoading and ObjectToInsert come from inherited members. Every button and grid event
 * calls an inherited handler (InsertRow, EditRow, SaveRow, CancelEdit, DeleteRow, OnCreateRow,
 * OnUpdateRow, LoadData), and the rendered grid instance is stored in Grid.
 */
#nullable disable
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.Organizations;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using SyraLix.Client.Pages.Components;
using Radzen;
using Radzen.Blazor;
using ButtonStyle = Radzen.ButtonStyle;

namespace SyraLix.Client.Pages.Organizations
{
    /// <summary>
    /// Same policy as the /organizations page that hosts this list.
    /// </summary>
    [Authorize(Policy = "CanViewCashFlow")]
    public class OrganizationsList : OrganizationsListBase
    {
        /// <summary>
        /// Rebuilds the whole tree on every render. The integer first argument of each builder call
        /// is a sequence number Blazor uses to match old and new output. Each must stay unique and
        /// in a fixed order here, or the diff may recreate components such as the grid and lose
        /// their state.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Add button whose Click calls InsertRow. Disabled is recomputed on each render from
            // ObjectToInsert, so while that holds a pending row the button is greyed out and a
            // second new row cannot be started from here.
            __builder.OpenComponent<RadzenButton>(0);
            __builder.AddComponentParameter(1, "Icon", "add_circle_outline");
            __builder.AddComponentParameter(2, "style", "margin-bottom: 10px");
            __builder.AddComponentParameter(3, "Text", "Добавить");
            __builder.AddComponentParameter(4, "Click", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Func<System.Threading.Tasks.Task>(InsertRow))));
            __builder.AddComponentParameter(5, "Disabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(ObjectToInsert != null));
            __builder.CloseComponent();
            __builder.AddMarkupContent(6, "\r\n\r\n");
            // Data, Count and a LoadData callback follow the grid's server-side pattern: Data
            // holds only the current page, and the pager is built from Count as the total. With
            // PageSize 20 and Count 45, the pager shows 3 pages of 20, 20 and 5 rows. Each page,
            // sort or filter change raises LoadData with the new skip, top, order and filter.
            __builder.OpenComponent<RadzenDataGridEx<OrganizationModel>>(7);
            __builder.AddComponentParameter(8, "PageSize", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(20));
            __builder.AddComponentParameter(9, "Data", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<SyraLix.Shared.Models.Organizations.OrganizationModel>>(Objects));
            // Radzen raises RowUpdate for an existing row and RowCreate for a row added through
            // the grid's insert path, once the grid's update call commits that row. Both handlers
            // receive that same model instance.
            __builder.AddComponentParameter(10, "RowUpdate", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<SyraLix.Shared.Models.Organizations.OrganizationModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<SyraLix.Shared.Models.Organizations.OrganizationModel>(this, new System.Func<SyraLix.Shared.Models.Organizations.OrganizationModel, System.Threading.Tasks.Task>(OnUpdateRow))));
            __builder.AddComponentParameter(11, "RowCreate", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<SyraLix.Shared.Models.Organizations.OrganizationModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<SyraLix.Shared.Models.Organizations.OrganizationModel>(this, new System.Func<SyraLix.Shared.Models.Organizations.OrganizationModel, System.Threading.Tasks.Task>(OnCreateRow))));
            // IsLoading is read on every render and toggles the grid's loading indicator.
            __builder.AddComponentParameter(12, "IsLoading", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(IsLoading));
            __builder.AddComponentParameter(13, "Count", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(Count));
            __builder.AddComponentParameter(14, "LoadData", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Radzen.LoadDataArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Radzen.LoadDataArgs>(this, new System.Func<Radzen.LoadDataArgs, System.Threading.Tasks.Task>(LoadData))));
            // Columns in display order: Name, Description, an edit-controls column and a delete
            // column. Each column has a Template for view mode and an EditTemplate that the grid
            // swaps in while that row is in edit mode.
            __builder.AddAttribute(15, "Columns", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<RadzenDataGridColumn<OrganizationModel>>(16);
                // Property names the model member the grid sorts and filters on; the grid resolves
                // it by name, so it must match OrganizationModel.Name exactly.
                __builder2.AddComponentParameter(17, "Property", "Name");
                __builder2.AddComponentParameter(18, "Title", "Название");
                __builder2.AddComponentParameter(19, "Width", "250px");
                __builder2.AddAttribute(20, "Template", (Microsoft.AspNetCore.Components.RenderFragment<OrganizationModel>)((model) => __builder3 => {
  // white-space:normal lets long names wrap inside the fixed 250px width instead of staying on one
  // line.
  __builder3.OpenElement(21, "p");
  __builder3.AddAttribute(22, "style", "white-space:normal");
  __builder3.AddContent(23, model.Name);
  __builder3.CloseElement();
}));
                __builder2.AddAttribute(24, "EditTemplate", (Microsoft.AspNetCore.Components.RenderFragment<OrganizationModel>)((model) => __builder3 => {
  // The text area is bound to model.Name: ValueChanged writes each reported change straight into
  // the row's model, and ValueExpression identifies that property for validation. The row object
  // itself therefore changes before any save runs.
  __builder3.OpenComponent<RadzenTextArea>(25);
  __builder3.AddComponentParameter(26, "Style", "width:100%; display: block");
  // The input name Name is the key the two validators below look up through their Component
  // parameter; renaming it here without them leaves the field unvalidated.
  __builder3.AddComponentParameter(27, "Name", "Name");
  __builder3.AddComponentParameter(28, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(model.Name));
  __builder3.AddComponentParameter(29, "ValueChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<string>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => model.Name = __value, model.Name))));
  __builder3.AddComponentParameter(30, "ValueExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<string>>>(() => model.Name));
  __builder3.CloseComponent();
  __builder3.AddMarkupContent(31, "\r\n                ");
  // Required check: an empty name fails and shows its message as a popup instead of inline text.
  __builder3.OpenComponent<RadzenRequiredValidator>(32);
  __builder3.AddComponentParameter(33, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("Необходимо заполнить наименование"));
  __builder3.AddComponentParameter(34, "Component", "Name");
  __builder3.AddComponentParameter(35, "Popup", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
  __builder3.CloseComponent();
  __builder3.AddMarkupContent(36, "\r\n                ");
  // Length check with Max 1024: a 1024-character name passes and a 1025-character one fails. The
  // message text embeds the same 1024 separately, so both must change together. position: absolute
  // takes the popup out of the cell's flow so it does not push the layout.
  __builder3.OpenComponent<RadzenLengthValidator>(37);
  __builder3.AddComponentParameter(38, "Component", "Name");
  __builder3.AddComponentParameter(39, "Max", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<int>>(1024));
  __builder3.AddComponentParameter(40, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>($"Наименование не должно превышать {1024} символов"));
  __builder3.AddComponentParameter(41, "Popup", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
  __builder3.AddComponentParameter(42, "Style", "position: absolute");
  __builder3.CloseComponent();
}));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(43, "\r\n        ");
                __builder2.OpenComponent<RadzenDataGridColumn<OrganizationModel>>(44);
                // The Description column follows the Name pattern, with its own Property, wrapped
                // Template and bound text area.
                __builder2.AddComponentParameter(45, "Property", "Description");
                __builder2.AddComponentParameter(46, "Title", "Описание");
                __builder2.AddComponentParameter(47, "Width", "250px");
                __builder2.AddAttribute(48, "Template", (Microsoft.AspNetCore.Components.RenderFragment<OrganizationModel>)((model) => __builder3 => {
  __builder3.OpenElement(49, "p");
  __builder3.AddAttribute(50, "style", "white-space:normal");
  __builder3.AddContent(51, model.Description);
  __builder3.CloseElement();
}));
                __builder2.AddAttribute(52, "EditTemplate", (Microsoft.AspNetCore.Components.RenderFragment<OrganizationModel>)((model) => __builder3 => {
  __builder3.OpenComponent<RadzenTextArea>(53);
  __builder3.AddComponentParameter(54, "Style", "width:100%; display: block");
  __builder3.AddComponentParameter(55, "Name", "Description");
  __builder3.AddComponentParameter(56, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(model.Description));
  __builder3.AddComponentParameter(57, "ValueChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<string>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => model.Description = __value, model.Description))));
  __builder3.AddComponentParameter(58, "ValueExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<string>>>(() => model.Description));
  __builder3.CloseComponent();
  __builder3.AddMarkupContent(59, "\r\n                ");
  // Description has only a required validator, so unlike Name its length is not limited here. The
  // validator is tied to the input named Description above through its Component value.
  __builder3.OpenComponent<RadzenRequiredValidator>(60);
  __builder3.AddComponentParameter(61, "Text", "Описание обязательно для заполнения");
  __builder3.AddComponentParameter(62, "Component", "Description");
  __builder3.AddComponentParameter(63, "Popup", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
  __builder3.CloseComponent();
}));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(64, "\r\n        ");
                // Action column holding only buttons: filtering, sorting and the column picker are
                // switched off because there is no Property for them to act on.
                __builder2.OpenComponent<RadzenDataGridColumn<OrganizationModel>>(65);
                __builder2.AddComponentParameter(66, "Filterable", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
                __builder2.AddComponentParameter(67, "Sortable", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
                __builder2.AddComponentParameter(68, "Pickable", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
                __builder2.AddComponentParameter(69, "TextAlign", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Radzen.TextAlign>(TextAlign.Center));
                __builder2.AddComponentParameter(70, "Width", "100px");
                // View mode shows one edit button that calls EditRow for this row's model.
                __builder2.AddAttribute(71, "Template", (Microsoft.AspNetCore.Components.RenderFragment<OrganizationModel>)((model) => __builder3 => {
  __builder3.OpenComponent<RadzenButton>(72);
  __builder3.AddComponentParameter(73, "Icon", "edit");
  __builder3.AddComponentParameter(74, "title", "Редактировать");
  __builder3.AddComponentParameter(75, "ButtonStyle", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Radzen.ButtonStyle>(ButtonStyle.Light));
  __builder3.AddComponentParameter(76, "Class", "m-1");
  __builder3.AddComponentParameter(77, "Click", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (Microsoft.AspNetCore.Components.Web.MouseEventArgs args) => {
                                return EditRow(model);
                            })));
  // Stops the click from propagating to the row, so pressing edit does not also trigger any
  // row-level click handling in the grid.
  Microsoft.AspNetCore.Components.Web.WebRenderTreeBuilderExtensions.AddEventStopPropagationAttribute(__builder3, 78, "onclick", true);
  __builder3.CloseComponent();
}));
                // Edit mode swaps in a save button calling SaveRow and a cancel button calling
                // CancelEdit. The cancel lambda returns nothing, so its callback does not wait on
                // CancelEdit. The save and delete lambdas return their Task, which the callback
                // awaits.
                __builder2.AddAttribute(79, "EditTemplate", (Microsoft.AspNetCore.Components.RenderFragment<OrganizationModel>)((model) => __builder3 => {
  __builder3.OpenComponent<RadzenButton>(80);
  __builder3.AddComponentParameter(81, "Icon", "check");
  __builder3.AddComponentParameter(82, "ButtonStyle", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Radzen.ButtonStyle>(ButtonStyle.Primary));
  __builder3.AddComponentParameter(83, "Class", "m-1");
  __builder3.AddComponentParameter(84, "Click", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (Microsoft.AspNetCore.Components.Web.MouseEventArgs args) => {
                            return SaveRow(model);
                        })));
  __builder3.CloseComponent();
  __builder3.AddMarkupContent(85, "\r\n                ");
  __builder3.OpenComponent<RadzenButton>(86);
  __builder3.AddComponentParameter(87, "Icon", "close");
  __builder3.AddComponentParameter(88, "ButtonStyle", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Radzen.ButtonStyle>(ButtonStyle.Light));
  __builder3.AddComponentParameter(89, "Class", "m-1");
  __builder3.AddComponentParameter(90, "Click", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (Microsoft.AspNetCore.Components.Web.MouseEventArgs args) => {
                            CancelEdit(model);
                        })));
  __builder3.CloseComponent();
}));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(91, "\r\n        ");
                // Delete column: both templates call DeleteRow with the row's model, so a row can
                // be deleted from view mode and also while it is being edited.
                __builder2.OpenComponent<RadzenDataGridColumn<OrganizationModel>>(92);
                __builder2.AddComponentParameter(93, "Filterable", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
                __builder2.AddComponentParameter(94, "Sortable", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
                __builder2.AddComponentParameter(95, "Pickable", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
                __builder2.AddComponentParameter(96, "TextAlign", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Radzen.TextAlign>(TextAlign.Center));
                __builder2.AddComponentParameter(97, "Width", "60px");
                __builder2.AddAttribute(98, "Template", (Microsoft.AspNetCore.Components.RenderFragment<OrganizationModel>)((model) => __builder3 => {
  __builder3.OpenComponent<RadzenButton>(99);
  __builder3.AddComponentParameter(100, "ButtonStyle", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Radzen.ButtonStyle>(ButtonStyle.Danger));
  __builder3.AddComponentParameter(101, "title", "Удалить");
  __builder3.AddComponentParameter(102, "Icon", "delete");
  __builder3.AddComponentParameter(103, "Class", "m-1");
  __builder3.AddComponentParameter(104, "Click", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (Microsoft.AspNetCore.Components.Web.MouseEventArgs args) => {
                                return DeleteRow(model);
                            })));
  // Propagation is stopped in view mode only; the edit-mode delete button below leaves it on.
  Microsoft.AspNetCore.Components.Web.WebRenderTreeBuilderExtensions.AddEventStopPropagationAttribute(__builder3, 105, "onclick", true);
  __builder3.CloseComponent();
}));
                __builder2.AddAttribute(106, "EditTemplate", (Microsoft.AspNetCore.Components.RenderFragment<OrganizationModel>)((model) => __builder3 => {
  __builder3.OpenComponent<RadzenButton>(107);
  __builder3.AddComponentParameter(108, "ButtonStyle", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Radzen.ButtonStyle>(ButtonStyle.Danger));
  __builder3.AddComponentParameter(109, "title", "Удалить");
  __builder3.AddComponentParameter(110, "Icon", "delete");
  __builder3.AddComponentParameter(111, "Class", "m-1");
  __builder3.AddComponentParameter(112, "Click", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (Microsoft.AspNetCore.Components.Web.MouseEventArgs args) => {
                                return DeleteRow(model);
                            })));
  __builder3.CloseComponent();
}));
                __builder2.CloseComponent();
            }));
            // Stores the rendered grid instance in Grid. Blazor assigns it only after the grid has
            // rendered, so Grid is null during the first initialization and until that first
            // render completes.
            __builder.AddComponentReferenceCapture(113, __value => { Grid = (RadzenDataGridEx<OrganizationModel>)__value; });
            __builder.CloseComponent();
        }
    }
}
