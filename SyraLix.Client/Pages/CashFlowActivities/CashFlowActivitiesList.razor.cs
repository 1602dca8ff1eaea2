/*
 * Renders the cash flow activity list: an add button above a paged RadzenDataGridEx of
 * CashFlowActivityModel rows. Each row shows name, description, an income flag and edit and delete
 * buttons. A row in edit mode switches to inline editors, validators and save/cancel buttons. All
 * data, state and handlers come from CashFlowActivitiesListBase: Objects, Count, IsLoading,
 * ObjectToInsert, LoadData, InsertRow, OnCreateRow, OnUpdateRow, EditRow, SaveRow, CancelEdit,
 * DeleteRow and CanUpdateAndDelete. This class only wires them into the markup and stores the
 * rendered grid instance in Grid.
 */
using SyraLix.Client.Pages.Components;
using SyraLix.Shared.Models.CashFlowActivities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.FeatureManagement;
using Radzen;
using Radzen.Blazor;
using System.Security.Claims;

namespace SyraLix.Client.Pages.CashFlowActivities;

/// <summary>
/// Uses the same "CanViewCashFlow" policy name as the page that hosts this list, so both carry one
/// access rule.
/// </summary>
[Authorize(Policy = "CanViewCashFlow")]
public class CashFlowActivitiesList : CashFlowActivitiesListBase
{
    /// <summary>
    /// Each integer passed to the builder is a fixed sequence number for its call site, which
    /// Blazor uses to match frames between renders when it diffs. Numbers must stay unique and in
    /// ascending order through this method; reusing or reordering them makes the diff rebuild or
    /// mismatch elements instead of updating them.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<global::Radzen.Blazor.RadzenButton>(0);
        __builder.AddComponentParameter(1, "Icon", "add_circle_outline");
        __builder.AddComponentParameter(2, "style", "margin-bottom: 10px");
        __builder.AddComponentParameter(3, "Text", "Добавить");
        // Creating the callback with this as receiver makes the component re-render once InsertRow
        // completes, so the Disabled check below sees the new state.
        __builder.AddComponentParameter(4, "Click", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, InsertRow)));
        // Evaluated on each render: while ObjectToInsert holds a value the add button is disabled,
        // and it becomes clickable again only once ObjectToInsert is null. At most one pending
        // insert can therefore be started from this button.
        __builder.AddComponentParameter(5, "Disabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(ObjectToInsert != null));
        __builder.CloseComponent();
        __builder.AddMarkupContent(6, "\r\n\r\n");
        // PageSize 20 with Count as the total lets the pager compute page links; for example,
        // Count 45 gives pages of 20, 20 and 5. Objects is passed as Data, and LoadData is called
        // with LoadDataArgs whenever the grid needs new rows for paging.
        __builder.OpenComponent<global::SyraLix.Client.Pages.Components.RadzenDataGridEx<global::SyraLix.Shared.Models.CashFlowActivities.CashFlowActivityModel>>(7);
        __builder.AddComponentParameter(8, "PageSize", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(20));
        __builder.AddComponentParameter(9, "Data", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IEnumerable<global::SyraLix.Shared.Models.CashFlowActivities.CashFlowActivityModel>>(Objects));
        // The grid raises RowUpdate and RowCreate with the edited row object; the update path goes
        // to OnUpdateRow and the create path to OnCreateRow.
        __builder.AddComponentParameter(10, "RowUpdate", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::SyraLix.Shared.Models.CashFlowActivities.CashFlowActivityModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::SyraLix.Shared.Models.CashFlowActivities.CashFlowActivityModel>(this, OnUpdateRow)));
        __builder.AddComponentParameter(11, "RowCreate", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::SyraLix.Shared.Models.CashFlowActivities.CashFlowActivityModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::SyraLix.Shared.Models.CashFlowActivities.CashFlowActivityModel>(this, OnCreateRow)));
        // IsLoading and Count are read from the base class on every render, so changes made during
        // LoadData reach the grid on the next render.
        __builder.AddComponentParameter(12, "IsLoading", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(IsLoading));
        __builder.AddComponentParameter(13, "Count", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(Count));
        __builder.AddComponentParameter(14, "LoadData", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::Radzen.LoadDataArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Radzen.LoadDataArgs>(this, LoadData)));
        // Every column supplies a Template for normal display and an EditTemplate used while that
        // row is in edit mode; the grid picks one per row.
        __builder.AddAttribute(15, "Columns", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<global::Radzen.Blazor.RadzenDataGridColumn<global::SyraLix.Shared.Models.CashFlowActivities.CashFlowActivityModel>>(16);
            __builder2.AddComponentParameter(17, "Property", "Name");
            __builder2.AddComponentParameter(18, "Title", "Название");
            __builder2.AddComponentParameter(19, "Width", "250px");
            // white-space:normal lets long names wrap inside the 250px column instead of being cut
            // off on one line.
            __builder2.AddAttribute(20, "Template", (global::Microsoft.AspNetCore.Components.RenderFragment<CashFlowActivityModel>)((model) => (__builder3) => {
                __builder3.OpenElement(21, "p");
                __builder3.AddAttribute(22, "style", "white-space:normal");
                __builder3.AddContent(23, model.Name);
                __builder3.CloseElement();
            }));
            // The text area's Name "Name" is the key that both validators below use in their
            // Component parameter; renaming one without the others detaches validation.
            __builder2.AddAttribute(24, "EditTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<CashFlowActivityModel>)((model) => (__builder3) => {
                __builder3.OpenComponent<global::Radzen.Blazor.RadzenTextArea>(25);
                __builder3.AddComponentParameter(26, "Style", "width:100%; display: block");
                __builder3.AddComponentParameter(27, "Name", "Name");
                __builder3.AddComponentParameter(28, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(model.Name));
                // The callback assigns straight onto the row object, so the model itself changes
                // as the user types, before SaveRow is ever called.
                __builder3.AddComponentParameter(29, "ValueChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<string>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => model.Name = __value, model.Name))));
                // ValueExpression tells the validation context which model property the input
                // edits, which the validators need to report against the right field.
                __builder3.AddComponentParameter(30, "ValueExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<string>>>(() => model.Name));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(31, "\r\n                ");
                // Shows a popup message when the name is left empty; it runs only against the
                // input registered as "Name".
                __builder3.OpenComponent<global::Radzen.Blazor.RadzenRequiredValidator>(32);
                __builder3.AddComponentParameter(33, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("Необходимо заполнить наименование"));
                __builder3.AddComponentParameter(34, "Component", "Name");
                __builder3.AddComponentParameter(35, "Popup", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(36, "\r\n                ");
                // Rejects names longer than 1024 characters; for example, 1024 characters pass and
                // 1025 fail. The same literal appears in the message text, so changing the limit
                // means changing both values.
                __builder3.OpenComponent<global::Radzen.Blazor.RadzenLengthValidator>(37);
                __builder3.AddComponentParameter(38, "Component", "Name");
                __builder3.AddComponentParameter(39, "Max", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(1024));
                __builder3.AddComponentParameter(40, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>($"Наименование не должно превышать {1024} символов"));
                __builder3.AddComponentParameter(41, "Popup", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                __builder3.AddComponentParameter(42, "Style", "position: absolute");
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(43, "\r\n        ");
            __builder2.OpenComponent<global::Radzen.Blazor.RadzenDataGridColumn<global::SyraLix.Shared.Models.CashFlowActivities.CashFlowActivityModel>>(44);
            __builder2.AddComponentParameter(45, "Property", "Description");
            __builder2.AddComponentParameter(46, "Title", "Описание");
            __builder2.AddComponentParameter(47, "Width", "250px");
            __builder2.AddAttribute(48, "Template", (global::Microsoft.AspNetCore.Components.RenderFragment<CashFlowActivityModel>)((model) => (__builder3) => {
                __builder3.OpenElement(49, "p");
                __builder3.AddAttribute(50, "style", "white-space:normal");
                __builder3.AddContent(51, model.Description);
                __builder3.CloseElement();
            }));
            // Same editor pattern as the name column, bound to Description and registered under
            // the name "Description".
            __builder2.AddAttribute(52, "EditTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<CashFlowActivityModel>)((model) => (__builder3) => {
                __builder3.OpenComponent<global::Radzen.Blazor.RadzenTextArea>(53);
                __builder3.AddComponentParameter(54, "Style", "width:100%; display: block");
                __builder3.AddComponentParameter(55, "Name", "Description");
                __builder3.AddComponentParameter(56, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(model.Description));
                __builder3.AddComponentParameter(57, "ValueChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<string>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => model.Description = __value, model.Description))));
                __builder3.AddComponentParameter(58, "ValueExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<string>>>(() => model.Description));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(59, "\r\n                ");
                // Description is checked only for being filled in; unlike Name, no maximum length
                // is enforced here.
                __builder3.OpenComponent<global::Radzen.Blazor.RadzenRequiredValidator>(60);
                __builder3.AddComponentParameter(61, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("Описание обязательно для заполнения"));
                __builder3.AddComponentParameter(62, "Component", "Description");
                __builder3.AddComponentParameter(63, "Popup", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(64, "\r\n        ");
            __builder2.OpenComponent<global::Radzen.Blazor.RadzenDataGridColumn<global::SyraLix.Shared.Models.CashFlowActivities.CashFlowActivityModel>>(65);
            __builder2.AddComponentParameter(66, "Property", "IsIncome");
            __builder2.AddComponentParameter(67, "Title", "Является доходом");
            __builder2.AddComponentParameter(68, "Width", "100px");
            __builder2.AddAttribute(69, "Template", (global::Microsoft.AspNetCore.Components.RenderFragment<CashFlowActivityModel>)((model) => (__builder3) => {
                // A true IsIncome shows a green "Да" (yes) and false shows a red "Нет" (no), so
                // the flag reads as text rather than a checkbox outside edit mode.
                if (model.IsIncome)
                {
                    __builder3.AddMarkupContent(70, "<p class=\"text-success\" style=\"white-space:normal\">Да</p>");
                }
                else
                {
                    __builder3.AddMarkupContent(71, "<p class=\"text-danger\" style=\"white-space:normal\">Нет</p>");
                }
            }));
            __builder2.AddAttribute(72, "EditTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<CashFlowActivityModel>)((model) => (__builder3) => {
                // Checkbox bound two-way to IsIncome; the label after it points at it through
                // Component "IsIncome", so clicking the label text also toggles it.
                __builder3.OpenComponent<global::Radzen.Blazor.RadzenCheckBox<bool>>(73);
                __builder3.AddComponentParameter(74, "Name", "IsIncome");
                __builder3.AddComponentParameter(75, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(model.IsIncome));
                __builder3.AddComponentParameter(76, "ValueChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<bool>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => model.IsIncome = __value, model.IsIncome))));
                __builder3.AddComponentParameter(77, "ValueExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<bool>>>(() => model.IsIncome));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(78, "\r\n                ");
                __builder3.OpenComponent<global::Radzen.Blazor.RadzenLabel>(79);
                __builder3.AddComponentParameter(80, "Text", "Является доходом");
                __builder3.AddComponentParameter(81, "Component", "IsIncome");
                __builder3.AddComponentParameter(82, "Style", "margin-left: 8px; vertical-align: middle;");
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(83, "\r\n        ");
            // Action column with no data property, so filtering, sorting and column picking are
            // switched off.
            __builder2.OpenComponent<global::Radzen.Blazor.RadzenDataGridColumn<global::SyraLix.Shared.Models.CashFlowActivities.CashFlowActivityModel>>(84);
            __builder2.AddComponentParameter(85, "Filterable", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
            __builder2.AddComponentParameter(86, "Sortable", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
            __builder2.AddComponentParameter(87, "Pickable", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
            __builder2.AddComponentParameter(88, "TextAlign", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.TextAlign>(global::Radzen.TextAlign.Center));
            __builder2.AddComponentParameter(89, "Width", "100px");
            __builder2.AddAttribute(90, "Template", (global::Microsoft.AspNetCore.Components.RenderFragment<CashFlowActivityModel>)((model) => (__builder3) => {
                __builder3.OpenComponent<global::Radzen.Blazor.RadzenButton>(91);
                __builder3.AddComponentParameter(92, "Icon", "edit");
                __builder3.AddComponentParameter(93, "title", "Редактировать");
                __builder3.AddComponentParameter(94, "ButtonStyle", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.ButtonStyle>(global::Radzen.ButtonStyle.Light));
                __builder3.AddComponentParameter(95, "Class", "m-1");
                // The lambda captures this row's model, so each button passes its own row to
                // EditRow.
                __builder3.AddComponentParameter(96, "Click", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (global::Microsoft.AspNetCore.Components.Web.MouseEventArgs args) => EditRow(model)));
                // Stops the click from bubbling to the row element, so pressing the button does
                // not also trigger row-level click handling in the grid.
                global::Microsoft.AspNetCore.Components.Web.WebRenderTreeBuilderExtensions.AddEventStopPropagationAttribute(__builder3, 97, "onclick", true);
                // CanUpdateAndDelete is evaluated per row on each render; rows for which it
                // returns false show the button disabled.
                __builder3.AddComponentParameter(98, "Disabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(!CanUpdateAndDelete(model)));
                __builder3.CloseComponent();
            }));
            // While a row is being edited the column shows confirm and cancel buttons instead: the
            // check button passes the row to SaveRow and the close button to CancelEdit.
            __builder2.AddAttribute(99, "EditTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<CashFlowActivityModel>)((model) => (__builder3) => {
                __builder3.OpenComponent<global::Radzen.Blazor.RadzenButton>(100);
                __builder3.AddComponentParameter(101, "Icon", "check");
                __builder3.AddComponentParameter(102, "ButtonStyle", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.ButtonStyle>(global::Radzen.ButtonStyle.Primary));
                __builder3.AddComponentParameter(103, "Class", "m-1");
                __builder3.AddComponentParameter(104, "Click", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (global::Microsoft.AspNetCore.Components.Web.MouseEventArgs args) => SaveRow(model)));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(105, "\r\n                ");
                __builder3.OpenComponent<global::Radzen.Blazor.RadzenButton>(106);
                __builder3.AddComponentParameter(107, "Icon", "close");
                __builder3.AddComponentParameter(108, "ButtonStyle", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.ButtonStyle>(global::Radzen.ButtonStyle.Light));
                __builder3.AddComponentParameter(109, "Class", "m-1");
                __builder3.AddComponentParameter(110, "Click", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (global::Microsoft.AspNetCore.Components.Web.MouseEventArgs args) => { CancelEdit(model); })));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(111, "\r\n        ");
            __builder2.OpenComponent<global::Radzen.Blazor.RadzenDataGridColumn<global::SyraLix.Shared.Models.CashFlowActivities.CashFlowActivityModel>>(112);
            __builder2.AddComponentParameter(113, "Filterable", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
            __builder2.AddComponentParameter(114, "Sortable", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
            __builder2.AddComponentParameter(115, "Pickable", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
            __builder2.AddComponentParameter(116, "TextAlign", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.TextAlign>(global::Radzen.TextAlign.Center));
            __builder2.AddComponentParameter(117, "Width", "60px");
            // Delete column in display mode, guarded the same way as edit: the click does not
            // bubble to the row, and the button is disabled when CanUpdateAndDelete is false.
            __builder2.AddAttribute(118, "Template", (global::Microsoft.AspNetCore.Components.RenderFragment<CashFlowActivityModel>)((model) => (__builder3) => {
                __builder3.OpenComponent<global::Radzen.Blazor.RadzenButton>(119);
                __builder3.AddComponentParameter(120, "ButtonStyle", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.ButtonStyle>(global::Radzen.ButtonStyle.Danger));
                __builder3.AddComponentParameter(121, "title", "Удалить");
                __builder3.AddComponentParameter(122, "Icon", "delete");
                __builder3.AddComponentParameter(123, "Class", "m-1");
                __builder3.AddComponentParameter(124, "Click", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (global::Microsoft.AspNetCore.Components.Web.MouseEventArgs args) => DeleteRow(model)));
                global::Microsoft.AspNetCore.Components.Web.WebRenderTreeBuilderExtensions.AddEventStopPropagationAttribute(__builder3, 125, "onclick", true);
                __builder3.AddComponentParameter(126, "Disabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(!CanUpdateAndDelete(model)));
                __builder3.CloseComponent();
            }));
            // A row in edit mode keeps a delete button, with the same CanUpdateAndDelete guard,
            // calling DeleteRow on the row being edited.
            __builder2.AddAttribute(127, "EditTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<CashFlowActivityModel>)((model) => (__builder3) => {
                __builder3.OpenComponent<global::Radzen.Blazor.RadzenButton>(128);
                __builder3.AddComponentParameter(129, "ButtonStyle", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.ButtonStyle>(global::Radzen.ButtonStyle.Danger));
                __builder3.AddComponentParameter(130, "title", "Удалить");
                __builder3.AddComponentParameter(131, "Icon", "delete");
                __builder3.AddComponentParameter(132, "Class", "m-1");
                __builder3.AddComponentParameter(133, "Click", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (global::Microsoft.AspNetCore.Components.Web.MouseEventArgs args) => DeleteRow(model)));
                __builder3.AddComponentParameter(134, "Disabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(!CanUpdateAndDelete(model)));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        // Stores the rendered grid instance in Grid once it exists; Grid stays unset until the
        // grid has been rendered for the first time.
        __builder.AddComponentReferenceCapture(135, (__value) => {
            Grid = (global::SyraLix.Client.Pages.Components.RadzenDataGridEx<global::SyraLix.Shared.Models.CashFlowActivities.CashFlowActivityModel>)__value;
        }
        );
        __builder.CloseComponent();
    }
}
