/*
 * Builds the form page for viewing and editing a single work item, in C# render-tree code rather
 * than Razor markup. BuildRenderTree shows a loading placeholder until the inherited WorkItem is
 * set, then wraps everything in a template form whose submit goes to the inherited Submit handler.
 * The layout nests in a fixed order: rows, columns, stacks, fieldsets and form fields, each made
 * by a small static helper that opens its own region. Each editor reads from WorkItem and writes
 * straight back into it through a value-changed callback, so the model object is the only state
 * the fields share.
 */
using System.Linq.Expressions;
using SyraLix.Client.Pages.Components;
using SyraLix.Client.Shared;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.WorkItems;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.FeatureManagement;
using Microsoft.JSInterop;
using Radzen;
using Radzen.Blazor;

namespace SyraLix.Client.Pages.Project.WorkItems;

/// <summary>
/// Two routes lead to this page, one without an id and one with a numeric id; the long constraint
/// means a non-numeric segment does not match the second route at all.
/// </summary>
[Authorize]
[Layout(typeof(ProjectLayout))]
[Route("/workitem")]
[Route("/workitem/{WorkItemId:long}")]
public class WorkItemForm : WorkItemFormBase
{
    /// <summary>
    /// One constant feeds both the browser tab title and the on-page heading, so the two texts stay
    /// the same.
    /// </summary>
    private const string PageName = "Рабочий элемент";
    /// <summary>
    /// Upper bound for the title, shared by the length validator's Max and its error message so the
    /// limit and the text agree.
    /// </summary>
    private const int NameMaxLength = 1024;
    /// <summary>
    /// Format shared by all three date pickers: two-digit day, two-digit month, four-digit year,
    /// separated by dots.
    /// </summary>
    private const string DateFormat = "dd.MM.yyyy";

    [Inject]
    private IJSRuntime JSRuntime { get; set; }

    /// <summary>
    /// Calls a JavaScript function named copyToClipboard through JS interop; if that function is
    /// not defined on the page, the awaited call throws a JSException instead of failing silently.
    /// </summary>
    private async Task CopyTextToClipboard(string text)
    {
        await JSRuntime.InvokeVoidAsync("copyToClipboard", text);
    }

    /// <summary>
    /// Title and heading always render, even before the work item has loaded, because they do not
    /// depend on it.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddComponentParameter(1, "ChildContent", (RenderFragment)(title => title.AddContent(0, PageName)));
        builder.CloseComponent();

        builder.OpenComponent<FormPageName>(2);
        builder.AddComponentParameter(3, "Name", PageName);
        builder.CloseComponent();

        // Until WorkItem is assigned, only the Loading component is rendered and the method
        // returns early. Every builder below reads WorkItem members without null checks, so this
        // guard must stay ahead of them.
        if (WorkItem == null)
        {
            builder.OpenComponent<Loading>(4);
            builder.CloseComponent();
            return;
        }

        // Sequence 5 differs from the loading branch's 4, so the renderer's diff treats the form
        // and the placeholder as different components when the work item arrives.
        builder.OpenComponent<RadzenTemplateForm<WorkItemModel>>(5);
        builder.AddComponentParameter(6, "Data", WorkItem);
        // Creating the callback with this as receiver makes Blazor re-render this component after
        // Submit completes.
        builder.AddComponentParameter(7, "Submit", EventCallback.Factory.Create<WorkItemModel>(this, async args => await Submit(args)));
        // The form's child content is a template that receives the EditContext; it is ignored here
        // and the method group BuildFormContent is returned as the fragment.
        builder.AddComponentParameter(8, "ChildContent", (RenderFragment<EditContext>)(context => BuildFormContent));
        builder.CloseComponent();
    }

    /// <summary>
    /// Four stacked rows: header, title, assignment fields and tabs. Each row gets its own region
    /// number, 0 to 3, so the sequence numbers inside the row fragments never collide.
    /// </summary>
    private void BuildFormContent(RenderTreeBuilder builder)
    {
        AddRow(builder, 0, "1rem", "rz-p-0 rz-p-lg-1", BuildHeaderRow);
        AddRow(builder, 1, "1rem", "rz-p-0 rz-p-lg-1", BuildNameRow);
        AddRow(builder, 2, "0.5rem", "rz-p-0 rz-p-lg-1", BuildAssignmentRow);
        // Passing null for gap and class leaves those parameters unset, so the row uses the
        // component's defaults.
        AddRow(builder, 3, null, null, BuildTabsRow);
    }

    /// <summary>
    /// Column widths on medium screens are 2 + 8 + 2 = 12, filling one grid row; on small screens
    /// each column spans 12 and they stack.
    /// </summary>
    private void BuildHeaderRow(RenderTreeBuilder builder)
    {
        AddColumn(builder, 0, 2, title =>
        {
            title.OpenComponent<WorkItemTitle>(0);
            title.AddComponentParameter(1, "WorkItemId", WorkItem.Id);
            title.AddComponentParameter(2, "WorkItemTypeId", WorkItem.ItemType);
            title.CloseComponent();
        });

        AddColumn(builder, 1, 8, tags =>
        {
            tags.OpenComponent<RadzenStack>(0);
            tags.AddComponentParameter(1, "Orientation", Orientation.Horizontal);
            tags.AddComponentParameter(2, "JustifyContent", JustifyContent.Center);
            tags.AddComponentParameter(3, "ChildContent", (RenderFragment)(list =>
            {
                list.OpenComponent<TagList>(0);
                // Tag changes are handed to inherited handlers: adding reports the tag text,
                // removing reports a numeric id.
                list.AddComponentParameter(1, "Tags", WorkItemTags);
                list.AddComponentParameter(2, "TagAdded", EventCallback.Factory.Create<string>(this, OnTagAdded));
                list.AddComponentParameter(3, "TagRemoved", EventCallback.Factory.Create<long>(this, OnTagRemoved));
                list.CloseComponent();
            }));
            tags.CloseComponent();
        });

        AddColumn(builder, 2, 2, save =>
        {
            save.OpenComponent<RadzenButton>(0);
            // A Submit-type button triggers the enclosing template form's submit, which runs
            // validation before the Submit callback.
            save.AddComponentParameter(1, "ButtonType", ButtonType.Submit);
            save.AddComponentParameter(2, "Size", ButtonSize.Small);
            save.AddComponentParameter(3, "Icon", "save");
            save.AddComponentParameter(4, "Text", "Сохранить и закрыть");
            save.AddComponentParameter(5, "ButtonStyle", ButtonStyle.Secondary);
            save.CloseComponent();
        });
    }

    private void BuildNameRow(RenderTreeBuilder builder)
    {
        // The title field takes 11 of 12 medium columns, leaving 1 for the copy button beside it.
        AddColumn(builder, 0, 11, column => AddFormField(column, 0, "Заголовок", Variant.Text, field =>
        {
            field.OpenComponent<RadzenTextBox>(0);
            // The Name value "Name" is the key the two validators below refer to through their
            // Component parameter; renaming one without the other detaches the validation.
            field.AddComponentParameter(1, "Name", "Name");
            // Value, ValueChanged and ValueExpression together form manual two-way binding: the
            // callback writes into the model, and the expression tells the EditContext which model
            // field this input represents for validation messages.
            field.AddComponentParameter(2, "Value", WorkItem.Name);
            field.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { WorkItem.Name = value; }));
            field.AddComponentParameter(4, "ValueExpression", (Expression<Func<string>>)(() => WorkItem.Name));
            field.CloseComponent();

            field.OpenComponent<RadzenRequiredValidator>(5);
            field.AddComponentParameter(6, "Text", "Необходимо заполнить наименование");
            field.AddComponentParameter(7, "Component", "Name");
            field.AddComponentParameter(8, "Popup", true);
            field.CloseComponent();

            field.OpenComponent<RadzenLengthValidator>(9);
            field.AddComponentParameter(10, "Component", "Name");
            // Passed as a nullable int to match the validator's Max parameter type.
            field.AddComponentParameter(11, "Max", (int?)NameMaxLength);
            field.AddComponentParameter(12, "Text", string.Format("Наименование не должно превышать {0} символов", NameMaxLength));
            field.AddComponentParameter(13, "Popup", true);
            // Absolute positioning keeps the popup message from pushing the surrounding layout
            // down.
            field.AddComponentParameter(14, "Style", "position: absolute");
            field.CloseComponent();
        }, "width:100%;"));

        AddColumn(builder, 1, 1, column =>
        {
            column.OpenComponent<RadzenButton>(0);
            column.AddComponentParameter(1, "Icon", "content_copy");
            column.AddComponentParameter(2, "title", "Скопировать");
            column.AddComponentParameter(3, "ButtonStyle", ButtonStyle.Light);
            // The copied text is the id and the title joined by one space; for example id 42 with
            // title "Fix login" gives "42 Fix login".
            column.AddComponentParameter(4, "Click", EventCallback.Factory.Create<MouseEventArgs>(this,
                async args => await CopyTextToClipboard($"{WorkItem.Id} {WorkItem.Name}")));
            column.CloseComponent();
        });
    }

    /// <summary>
    /// Two half-width columns, each a vertical stack of two fields: assignee and status on the
    /// left, priority and sprint on the right.
    /// </summary>
    private void BuildAssignmentRow(RenderTreeBuilder builder)
    {
        AddColumn(builder, 0, 6, column => AddStack(column, 0, "0.5rem", null, stack =>
        {
            AddFormField(stack, 0, "Исполнитель", Variant.Outlined, field =>
            {
                field.OpenComponent<UserDropDownDataGrid>(0);
                field.AddComponentParameter(1, "EntityName", "Пользователь");
                field.AddComponentParameter(2, "ObjectODataServiceRoute", "UsersOdata");
                // The selected id arrives as a string and is passed to the inherited
                // OnAssignedUserChange, which is responsible for updating the model.
                field.AddComponentParameter(3, "SelectedObjectIdChanged", EventCallback.Factory.Create<string>(this, args => { OnAssignedUserChange(args); }));
                field.AddComponentParameter(4, "SelectedObjectId", WorkItem.AssignedUserId);
                field.AddComponentParameter(5, "SelectedValue", WorkItem.AssignedUserName);
                field.CloseComponent();
            });

            AddFormField(stack, 1, "Статус", Variant.Outlined, field =>
            {
                // Status is bound as a non-nullable int, whereas priority below is nullable, so
                // the two dropdowns use different generic arguments. Items are shown by their
                // Value and stored by their Key.
                field.OpenComponent<RadzenDropDown<int>>(0);
                field.AddComponentParameter(1, "AllowClear", true);
                field.AddComponentParameter(2, "TextProperty", "Value");
                field.AddComponentParameter(3, "ValueProperty", "Key");
                field.AddComponentParameter(4, "Class", "w-100");
                field.AddComponentParameter(5, "Data", Statuses);
                field.AddComponentParameter(6, "Value", WorkItem.Status);
                field.AddComponentParameter(7, "ValueChanged", EventCallback.Factory.Create<int>(this, value => { WorkItem.Status = value; }));
                field.AddComponentParameter(8, "ValueExpression", (Expression<Func<int>>)(() => WorkItem.Status));
                field.CloseComponent();
            });
        }));

        AddColumn(builder, 1, 6, column => AddStack(column, 0, "0.5rem", null, stack =>
        {
            AddFormField(stack, 0, "Приоритет", Variant.Outlined, field =>
            {
                field.OpenComponent<RadzenDropDown<int?>>(0);
                field.AddComponentParameter(1, "AllowClear", true);
                field.AddComponentParameter(2, "TextProperty", "Value");
                field.AddComponentParameter(3, "ValueProperty", "Key");
                field.AddComponentParameter(4, "Data", Priorities);
                field.AddComponentParameter(5, "Value", WorkItem.Priority);
                field.AddComponentParameter(6, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => { WorkItem.Priority = value; }));
                field.AddComponentParameter(7, "ValueExpression", (Expression<Func<int?>>)(() => WorkItem.Priority));
                field.CloseComponent();
            });

            AddFormField(stack, 1, "Спринт", Variant.Outlined, field =>
            {
                field.OpenComponent<DictionaryDropDownDataGrid>(0);
                field.AddComponentParameter(1, "EntityName", "Этап проекта");
                field.AddComponentParameter(2, "ObjectODataServiceRoute", "SubProjectsOdata");
                // Unlike the other lookup handlers, the sprint change handler is asynchronous and
                // awaited, so the re-render triggered by the callback follows its completion.
                field.AddComponentParameter(3, "SelectedObjectIdChanged", EventCallback.Factory.Create<long?>(this, async args => await OnSubProjectChange(args)));
                field.AddComponentParameter(4, "SelectedObjectId", WorkItem.SprintId);
                // The inherited SubProjectsDefaultFilter limits which project stages the lookup
                // grid offers.
                field.AddComponentParameter(5, "DefaultFilter", SubProjectsDefaultFilter);
                field.CloseComponent();
            });
        }));
    }

    private void BuildTabsRow(RenderTreeBuilder builder)
    {
        AddColumn(builder, 0, 12, column =>
        {
            column.OpenComponent<RadzenTabs>(0);
            column.AddComponentParameter(1, "TabPosition", TabPosition.Bottom);
            // Client render mode renders every tab's content up front and switches tabs in the
            // browser, so field values in a hidden tab stay in the rendered form.
            column.AddComponentParameter(2, "RenderMode", TabRenderMode.Client);
            column.AddComponentParameter(3, "Tabs", (RenderFragment)(tabs =>
            {
                tabs.OpenComponent<RadzenTabsItem>(0);
                tabs.AddComponentParameter(1, "Text", "Детали");
                // Only the details tab is given child content here; the other two tab items get
                // only a header text.
                tabs.AddComponentParameter(2, "ChildContent", (RenderFragment)BuildDetailsTab);
                tabs.CloseComponent();

                tabs.OpenComponent<RadzenTabsItem>(3);
                tabs.AddComponentParameter(4, "Text", "История");
                tabs.CloseComponent();

                tabs.OpenComponent<RadzenTabsItem>(5);
                tabs.AddComponentParameter(6, "Text", "Вложения");
                tabs.CloseComponent();
            }));
            column.CloseComponent();
        });
    }

    /// <summary>
    /// One row split into two halves: description and comments on the left, the planning, schedule
    /// and extra-info panels on the right.
    /// </summary>
    private void BuildDetailsTab(RenderTreeBuilder builder)
    {
        AddRow(builder, 0, null, "rz-p-0 rz-p-lg-1", row =>
        {
            AddColumn(row, 0, 6, column => AddStack(column, 0, "1rem", null, BuildDescription));
            AddColumn(row, 1, 6, BuildDetailsSide);
        });
    }

    private void BuildDescription(RenderTreeBuilder builder)
    {
        AddFormField(builder, 0, "Описание", Variant.Text, field =>
        {
            field.OpenComponent<RadzenHtmlEditor>(0);
            field.AddComponentParameter(1, "style", "height: 200px; margin-bottom: 1rem;");
            field.AddComponentParameter(2, "Name", "Description");
            field.AddComponentParameter(3, "UploadUrl", "upload/image");
            field.AddComponentParameter(4, "Value", WorkItem.Description);
            field.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { WorkItem.Description = value; }));
            field.AddComponentParameter(6, "ValueExpression", (Expression<Func<string>>)(() => WorkItem.Description));
            field.CloseComponent();
        });

        // The horizontal rule and the comments list follow the description directly inside the
        // same stack, at sequences 1 to 3 after the field's region at 0.
        builder.AddMarkupContent(1, "<hr>");

        builder.OpenComponent<WorkItemComments>(2);
        builder.AddComponentParameter(3, "WorkItemId", WorkItem.Id);
        builder.CloseComponent();
    }

    /// <summary>
    /// Planning and schedule share the first row as two half-width fieldsets; the additional-info
    /// fieldset spans a full second row below them.
    /// </summary>
    private void BuildDetailsSide(RenderTreeBuilder builder)
    {
        AddRow(builder, 0, null, null, row =>
        {
            AddColumn(row, 0, 6, column => AddFieldset(column, 0, "Планирование",
                fieldset => AddStack(fieldset, 0, "1rem", "rz-p-sm-2", BuildPlanning)));
            AddColumn(row, 1, 6, column => AddFieldset(column, 0, "Расписание",
                fieldset => AddStack(fieldset, 0, "1rem", "rz-p-sm-2", BuildSchedule)));
        });

        AddRow(builder, 1, "1rem", "rz-p-0 rz-p-lg-2", row =>
            AddColumn(row, 0, 12, column => AddFieldset(column, 0, "Дополнительная информация",
                fieldset => AddRow(fieldset, 0, null, null, BuildAdditionalInfo))));
    }

    /// <summary>
    /// Estimate, remaining and completed hours all use the same numeric editor; each call passes a
    /// getter expression and setter lambda for its own model property.
    /// </summary>
    private void BuildPlanning(RenderTreeBuilder builder)
    {
        AddHoursField(builder, 0, "Оценка", "OriginalEstimate", WorkItem.OriginalEstimate,
            value => { WorkItem.OriginalEstimate = value; }, () => WorkItem.OriginalEstimate);
        AddHoursField(builder, 1, "Осталось", "RemainingWork", WorkItem.RemainingWork,
            value => { WorkItem.RemainingWork = value; }, () => WorkItem.RemainingWork);
        AddHoursField(builder, 2, "Затрачено", "CompletedWork", WorkItem.CompletedWork,
            value => { WorkItem.CompletedWork = value; }, () => WorkItem.CompletedWork);
    }

    private void BuildSchedule(RenderTreeBuilder builder)
    {
        AddDateField(builder, 0, "Дата начала", "StartDate", WorkItem.StartDate,
            value => { WorkItem.StartDate = value; }, () => WorkItem.StartDate);
        AddDateField(builder, 1, "Дата завершения", "TargetDate", WorkItem.TargetDate,
            value => { WorkItem.TargetDate = value; }, () => WorkItem.TargetDate);
        AddDateField(builder, 2, "Дата дедлайна", "DeadlineDate", WorkItem.DeadlineDate,
            value => { WorkItem.DeadlineDate = value; }, () => WorkItem.DeadlineDate);
    }

    /// <summary>
    /// Three columns of 4 on medium screens: parent item, activity and value area.
    /// </summary>
    private void BuildAdditionalInfo(RenderTreeBuilder builder)
    {
        AddColumn(builder, 0, 4, column => AddFormField(column, 0, "Родительский элемент", Variant.Outlined, field =>
        {
            field.OpenComponent<DictionaryDropDownDataGrid>(0);
            field.AddComponentParameter(1, "EntityName", "Рабочий элемент");
            field.AddComponentParameter(2, "ObjectODataServiceRoute", "WorkItemsOdata");
            field.AddComponentParameter(3, "SelectedObjectIdChanged", EventCallback.Factory.Create<long?>(this, args => { OnParentChange(args); }));
            field.AddComponentParameter(4, "SelectedObjectId", WorkItem.ParentId);
            // These lookups receive both the stored id and the display name, so the control can
            // show text without first looking the id up.
            field.AddComponentParameter(5, "SelectedValue", WorkItem?.ParentName);
            field.CloseComponent();
        }));

        AddColumn(builder, 1, 4, column => AddFormField(column, 0, "Активность", Variant.Outlined, field =>
        {
            field.OpenComponent<DictionaryDropDownDataGrid>(0);
            field.AddComponentParameter(1, "EntityName", "Активность");
            field.AddComponentParameter(2, "ObjectODataServiceRoute", "TimeSheetActivitiesOdata");
            field.AddComponentParameter(3, "SelectedObjectIdChanged", EventCallback.Factory.Create<long?>(this, args => { OnActivityChange(args); }));
            field.AddComponentParameter(4, "DefaultFilter", ActivityDefaultFilter);
            field.AddComponentParameter(5, "SelectedObjectId", WorkItem.ActivityId);
            field.AddComponentParameter(6, "SelectedValue", WorkItem?.ActivityName);
            // Stores the rendered grid instance in the inherited ActivitiesGrid so other code can
            // call it directly. Blazor assigns the reference after rendering, so it is null until
            // the first render that includes this grid.
            field.AddComponentReferenceCapture(7, grid => ActivitiesGrid = (DictionaryDropDownDataGrid)grid);
            field.CloseComponent();
        }));

        AddColumn(builder, 2, 4, column => AddFormField(column, 0, "Область ценности", Variant.Outlined, field =>
        {
            field.OpenComponent<RadzenDropDown<int?>>(0);
            field.AddComponentParameter(1, "AllowClear", true);
            field.AddComponentParameter(2, "TextProperty", "Value");
            field.AddComponentParameter(3, "ValueProperty", "Key");
            field.AddComponentParameter(4, "Class", "w-200");
            field.AddComponentParameter(5, "Data", ValueAreas);
            field.AddComponentParameter(6, "Name", "ValueArea");
            field.AddComponentParameter(7, "Value", WorkItem.ValueArea);
            field.AddComponentParameter(8, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => { WorkItem.ValueArea = value; }));
            field.AddComponentParameter(9, "ValueExpression", (Expression<Func<int?>>)(() => WorkItem.ValueArea));
            field.CloseComponent();
        }));
    }

    /// <summary>
    /// The value, setter and expression come from the caller so the same numeric editor can serve
    /// any nullable decimal property of the model.
    /// </summary>
    private void AddHoursField(RenderTreeBuilder builder, int sequence, string text, string name, decimal? value,
        Action<decimal?> setValue, Expression<Func<decimal?>> valueExpression)
    {
        AddFormField(builder, sequence, text, Variant.Text, field =>
        {
            field.OpenComponent<RadzenNumeric<decimal?>>(0);
            field.AddComponentParameter(1, "Placeholder", "00.0");
            // Each increment or decrement step changes the value by half an hour.
            field.AddComponentParameter(2, "Step", "0.5");
            field.AddComponentParameter(3, "Name", name);
            field.AddComponentParameter(4, "Value", value);
            // Using the caller's setter inside an EventCallback bound to this means the page
            // re-renders after the model changes.
            field.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<decimal?>(this, setValue));
            field.AddComponentParameter(6, "ValueExpression", valueExpression);
            field.CloseComponent();
        });
    }

    /// <summary>
    /// Same pattern as AddHoursField, but builds a nullable date picker shown with the shared
    /// DateFormat.
    /// </summary>
    private void AddDateField(RenderTreeBuilder builder, int sequence, string text, string name, DateTime? value,
        Action<DateTime?> setValue, Expression<Func<DateTime?>> valueExpression)
    {
        AddFormField(builder, sequence, text, Variant.Outlined, field =>
        {
            field.OpenComponent<RadzenDatePicker<DateTime?>>(0);
            field.AddComponentParameter(1, "DateFormat", DateFormat);
            field.AddComponentParameter(2, "Name", name);
            field.AddComponentParameter(3, "Value", value);
            field.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, setValue));
            field.AddComponentParameter(5, "ValueExpression", valueExpression);
            field.CloseComponent();
        });
    }

    /// <summary>
    /// Every layout helper wraps its component in a region. The region gives its contents a
    /// separate sequence-number space, so each helper can start at 0 without colliding with
    /// siblings, and the caller's sequence only has to be unique among its own siblings.
    /// </summary>
    private static void AddRow(RenderTreeBuilder builder, int sequence, string gap, string cssClass, RenderFragment content)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<RadzenRow>(0);
        // Gap and Class are added only when non-null, so omitted values fall back to the row's own
        // defaults instead of being set to null.
        if (gap != null)
        {
            builder.AddComponentParameter(1, "Gap", gap);
        }
        if (cssClass != null)
        {
            builder.AddComponentParameter(2, "Class", cssClass);
        }
        builder.AddComponentParameter(3, "ChildContent", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    private static void AddColumn(RenderTreeBuilder builder, int sequence, int sizeMd, RenderFragment content)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<RadzenColumn>(0);
        // Size 12 makes the column full width on small screens; SizeMD sets its width in the
        // 12-column grid from medium screens up, for example 6 for half width.
        builder.AddComponentParameter(1, "Size", (int?)12);
        builder.AddComponentParameter(2, "SizeMD", (int?)sizeMd);
        builder.AddComponentParameter(3, "ChildContent", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    private static void AddStack(RenderTreeBuilder builder, int sequence, string gap, string cssClass, RenderFragment content)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<RadzenStack>(0);
        // Gap is added even when null, unlike AddRow; all callers in this class pass a value.
        builder.AddComponentParameter(1, "Gap", gap);
        if (cssClass != null)
        {
            builder.AddComponentParameter(2, "Class", cssClass);
        }
        builder.AddComponentParameter(3, "ChildContent", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// The optional style is applied only when given; the title field uses it to stretch to full
    /// width.
    /// </summary>
    private static void AddFormField(RenderTreeBuilder builder, int sequence, string text, Variant variant, RenderFragment content, string style = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<RadzenFormField>(0);
        builder.AddComponentParameter(1, "Text", text);
        builder.AddComponentParameter(2, "Variant", variant);
        if (style != null)
        {
            builder.AddComponentParameter(3, "Style", style);
        }
        builder.AddComponentParameter(4, "ChildContent", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Puts the content inside a titled fieldset, opened in its own region like the other helpers.
    /// </summary>
    private static void AddFieldset(RenderTreeBuilder builder, int sequence, string text, RenderFragment content)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<RadzenFieldset>(0);
        builder.AddComponentParameter(1, "Text", text);
        builder.AddComponentParameter(2, "ChildContent", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }
}
