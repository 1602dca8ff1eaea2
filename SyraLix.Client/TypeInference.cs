// Деревья отрисовки в src/ скомпилированы из разметки; где Razor не мог указать тип-аргумент обобщенного компонента,
// он вызывал вспомогательный метод вывода типа, который генерирует рядом с каждым компонентом. Здесь эти методы, по классу
// на компонент: каждый открывает компонент с параметрами, переданными в месте вызова, в том же порядке.
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Radzen;
using Radzen.Blazor;

namespace __Blazor.SyraLix.Client.Pages.MainFormItems.MainFormItemForm
{
    /// <summary>
    /// Each helper opens one component with its type argument taken from the arguments, adds the
    /// given parameters under the caller's sequence numbers, and closes it. The renderer matches
    /// frames between renders by those numbers, so a call site must pass the same numbers on every
    /// render.
    /// </summary>
    internal static class TypeInference
    {
        /// <summary>
        /// TValue comes from value, valueChanged and valueExpression, the triple that a two-way
        /// binding on Value expands to; valueExpression tells the input which model field it edits
        /// for validation.
        /// </summary>
        public static void CreateRadzenNumeric_1<TValue>(RenderTreeBuilder builder, int seq, int s0, string style, int s1, string name,
            int s2, string placeholder, int s3, TValue value, int s4, EventCallback<TValue> valueChanged, int s5, Expression<Func<TValue>> valueExpression)
        {
            builder.OpenComponent<RadzenNumeric<TValue>>(seq);
            builder.AddComponentParameter(s0, "style", style);
            builder.AddComponentParameter(s1, "Name", name);
            builder.AddComponentParameter(s2, "Placeholder", placeholder);
            builder.AddComponentParameter(s3, "Value", value);
            builder.AddComponentParameter(s4, "ValueChanged", valueChanged);
            builder.AddComponentParameter(s5, "ValueExpression", valueExpression);
            // Every parameter must be added before CloseComponent, while the component frame is
            // still open.
            builder.CloseComponent();
        }

        /// <summary>
        /// Passes data and submit back unchanged through out parameters; because TItem is inferred
        /// from them, the caller gets typed copies it can hand to CreateRadzenTemplateForm_0
        /// without naming the item type.
        /// </summary>
        public static void CreateRadzenTemplateForm_0_CaptureParameters<TItem>(TItem data, out TItem dataOut, EventCallback<TItem> submit, out EventCallback<TItem> submitOut)
        {
            dataOut = data;
            submitOut = submit;
        }

        /// <summary>
        /// Submit receives the TItem instance, and ChildContent is rendered with the form's
        /// EditContext, through which the fields inside take part in validation.
        /// </summary>
        public static void CreateRadzenTemplateForm_0<TItem>(RenderTreeBuilder builder, int seq, int s0, TItem data, int s1, EventCallback<TItem> submit,
            int s2, RenderFragment<EditContext> childContent)
        {
            // The form is closed over the same TItem as data, so the Submit callback type must
            // match the type of data exactly.
            builder.OpenComponent<RadzenTemplateForm<TItem>>(seq);
            builder.AddComponentParameter(s0, "Data", data);
            builder.AddComponentParameter(s1, "Submit", submit);
            builder.AddComponentParameter(s2, "ChildContent", childContent);
            builder.CloseComponent();
        }
    }
}

namespace __Blazor.SyraLix.Client.Pages.Project.WorkItems.WorkItemsBoardComponents.WorkItemsBoardContainer
{
    internal static class TypeInference
    {
        /// <summary>
        /// Cascading values are matched by type, so TValue, inferred from the static type of value,
        /// decides which descendant cascading parameters receive it.
        /// </summary>
        public static void CreateCascadingValue_0<TValue>(RenderTreeBuilder builder, int seq, int s0, TValue value, int s1, RenderFragment childContent)
        {
            builder.OpenComponent<CascadingValue<TValue>>(seq);
            builder.AddComponentParameter(s0, "Value", value);
            builder.AddComponentParameter(s1, "ChildContent", childContent);
            builder.CloseComponent();
        }
    }
}

namespace __Blazor.SyraLix.Client.Pages.Project.TimeSheetsProjectCapacityDiagram
{
    internal static class TypeInference
    {
        /// <summary>
        /// data is IEnumerable&lt;TItem&gt;, so the item type is inferred from the data itself;
        /// each item's category and value are read through the named properties, and this variant
        /// also sets the line type.
        /// </summary>
        public static void CreateRadzenColumnSeries_0<TItem>(RenderTreeBuilder builder, int seq, int s0, IEnumerable<TItem> data, int s1, string categoryProperty,
            int s2, string title, int s3, LineType lineType, int s4, string valueProperty, int s5, RenderFragment childContent)
        {
            builder.OpenComponent<RadzenColumnSeries<TItem>>(seq);
            builder.AddComponentParameter(s0, "Data", data);
            builder.AddComponentParameter(s1, "CategoryProperty", categoryProperty);
            builder.AddComponentParameter(s2, "Title", title);
            builder.AddComponentParameter(s3, "LineType", lineType);
            builder.AddComponentParameter(s4, "ValueProperty", valueProperty);
            builder.AddComponentParameter(s5, "ChildContent", childContent);
            builder.CloseComponent();
        }

        /// <summary>
        /// Same as CreateRadzenColumnSeries_0 without LineType, so this series keeps the default
        /// line type.
        /// </summary>
        public static void CreateRadzenColumnSeries_1<TItem>(RenderTreeBuilder builder, int seq, int s0, IEnumerable<TItem> data, int s1, string categoryProperty,
            int s2, string title, int s3, string valueProperty, int s4, RenderFragment childContent)
        {
            builder.OpenComponent<RadzenColumnSeries<TItem>>(seq);
            builder.AddComponentParameter(s0, "Data", data);
            builder.AddComponentParameter(s1, "CategoryProperty", categoryProperty);
            builder.AddComponentParameter(s2, "Title", title);
            builder.AddComponentParameter(s3, "ValueProperty", valueProperty);
            builder.AddComponentParameter(s4, "ChildContent", childContent);
            builder.CloseComponent();
        }
    }
}

namespace __Blazor.SyraLix.Client.Pages.SubProjectCapacities.SubProjectCapacitiesList
{
    internal static class TypeInference
    {
        /// <summary>
        /// Forwards to DatePicker unchanged; _0 and _1 differ only in name, one per call site, so a
        /// change to the parameter list has to be made in all three methods.
        /// </summary>
        public static void CreateRadzenDatePicker_0<TValue>(RenderTreeBuilder builder, int seq, int s0, string dateFormat, int s1, string @class, int s2, string name,
            int s3, bool allowClear, int s4, TValue value, int s5, EventCallback<TValue> valueChanged, int s6, Expression<Func<TValue>> valueExpression)
            => DatePicker(builder, seq, s0, dateFormat, s1, @class, s2, name, s3, allowClear, s4, value, s5, valueChanged, s6, valueExpression);

        public static void CreateRadzenDatePicker_1<TValue>(RenderTreeBuilder builder, int seq, int s0, string dateFormat, int s1, string @class, int s2, string name,
            int s3, bool allowClear, int s4, TValue value, int s5, EventCallback<TValue> valueChanged, int s6, Expression<Func<TValue>> valueExpression)
            => DatePicker(builder, seq, s0, dateFormat, s1, @class, s2, name, s3, allowClear, s4, value, s5, valueChanged, s6, valueExpression);

        private static void DatePicker<TValue>(RenderTreeBuilder builder, int seq, int s0, string dateFormat, int s1, string @class, int s2, string name,
            int s3, bool allowClear, int s4, TValue value, int s5, EventCallback<TValue> valueChanged, int s6, Expression<Func<TValue>> valueExpression)
        {
            builder.OpenComponent<RadzenDatePicker<TValue>>(seq);
            builder.AddComponentParameter(s0, "DateFormat", dateFormat);
            builder.AddComponentParameter(s1, "class", @class);
            builder.AddComponentParameter(s2, "Name", name);
            builder.AddComponentParameter(s3, "AllowClear", allowClear);
            builder.AddComponentParameter(s4, "Value", value);
            builder.AddComponentParameter(s5, "ValueChanged", valueChanged);
            builder.AddComponentParameter(s6, "ValueExpression", valueExpression);
            builder.CloseComponent();
        }
    }
}

namespace __Blazor.SyraLix.Client.Pages.CashFlowItems.ProfitAndLossStatement
{
    internal static class TypeInference
    {
        /// <summary>
        /// The three item helpers differ only in name and forward to Item. Each renders one option
        /// with its label and value, and TValue is inferred from that value.
        /// </summary>
        public static void CreateRadzenRadioButtonListItem_0<TValue>(RenderTreeBuilder builder, int seq, int s0, string text, int s1, TValue value)
            => Item(builder, seq, s0, text, s1, value);

        public static void CreateRadzenRadioButtonListItem_1<TValue>(RenderTreeBuilder builder, int seq, int s0, string text, int s1, TValue value)
            => Item(builder, seq, s0, text, s1, value);

        public static void CreateRadzenRadioButtonListItem_2<TValue>(RenderTreeBuilder builder, int seq, int s0, string text, int s1, TValue value)
            => Item(builder, seq, s0, text, s1, value);

        private static void Item<TValue>(RenderTreeBuilder builder, int seq, int s0, string text, int s1, TValue value)
        {
            builder.OpenComponent<RadzenRadioButtonListItem<TValue>>(seq);
            builder.AddComponentParameter(s0, "Text", text);
            builder.AddComponentParameter(s1, "Value", value);
            builder.CloseComponent();
        }

        /// <summary>
        /// Besides the bound Value triple, this picker takes a typed change callback, which is
        /// adapted below to the DateTime? callback that the picker raises.
        /// </summary>
        public static void CreateRadzenDatePicker_3<TValue>(RenderTreeBuilder builder, int seq, int s0, bool showTime, int s1, string dateFormat,
            int s2, EventCallback<TValue> change, int s3, string name, int s4, TValue value, int s5, EventCallback<TValue> valueChanged,
            int s6, Expression<Func<TValue>> valueExpression)
        {
            builder.OpenComponent<RadzenDatePicker<TValue>>(seq);
            builder.AddComponentParameter(s0, "ShowTime", showTime);
            builder.AddComponentParameter(s1, "DateFormat", dateFormat);
            // RadzenDatePicker передает в Change значение DateTime?.
            builder.AddComponentParameter(s2, "Change", new EventCallback<DateTime?>(null, (Func<DateTime?, Task>)(date => date is null ? Task.CompletedTask : change.InvokeAsync((TValue)(object)date.Value))));
            builder.AddComponentParameter(s3, "Name", name);
            builder.AddComponentParameter(s4, "Value", value);
            builder.AddComponentParameter(s5, "ValueChanged", valueChanged);
            builder.AddComponentParameter(s6, "ValueExpression", valueExpression);
            builder.CloseComponent();
        }
    }
}

namespace __Blazor.SyraLix.Client.Pages.Components
{
    internal static class MultipleDropDownDataGrid
    {
        /// <summary>
        /// Shared body for both multiple-selection drop-down grids. It wires paged loading through
        /// loadData, the selection and filtering flags, the bound Value triple, the Columns
        /// fragment and a reference capture.
        /// </summary>
        public static void Create<TValue>(RenderTreeBuilder builder, int seq, int s0, EventCallback<LoadDataArgs> loadData, int s1, bool allowFiltering,
            int s2, bool multiple, int s3, bool allowRowSelectOnRowClick, int s4, bool allowClear, int s5, bool isLoading, int s6, System.Collections.IEnumerable data,
            int s7, int count, int s8, string textProperty, int s9, string name, int s10, string valueProperty, int s11, string placeholder,
            int s12, string @class, int s13, EventCallback<object> change, int s14, TValue value, int s15, EventCallback<TValue> valueChanged,
            int s16, Expression<Func<TValue>> valueExpression, int s17, RenderFragment columns, int s18, Action<RadzenDropDownDataGrid<TValue>> reference)
        {
            // data is a non-generic IEnumerable, so the item type plays no part in inference;
            // TValue is fixed by value, valueChanged, valueExpression and reference.
            builder.OpenComponent<RadzenDropDownDataGrid<TValue>>(seq);
            builder.AddComponentParameter(s0, "LoadData", loadData);
            builder.AddComponentParameter(s1, "AllowFiltering", allowFiltering);
            builder.AddComponentParameter(s2, "Multiple", multiple);
            builder.AddComponentParameter(s3, "AllowRowSelectOnRowClick", allowRowSelectOnRowClick);
            builder.AddComponentParameter(s4, "AllowClear", allowClear);
            builder.AddComponentParameter(s5, "IsLoading", isLoading);
            builder.AddComponentParameter(s6, "Data", data);
            // Count is the total number of rows that LoadData can page through, not the size of
            // data.
            builder.AddComponentParameter(s7, "Count", count);
            builder.AddComponentParameter(s8, "TextProperty", textProperty);
            builder.AddComponentParameter(s9, "Name", name);
            builder.AddComponentParameter(s10, "ValueProperty", valueProperty);
            builder.AddComponentParameter(s11, "Placeholder", placeholder);
            builder.AddComponentParameter(s12, "class", @class);
            builder.AddComponentParameter(s13, "Change", change);
            builder.AddComponentParameter(s14, "Value", value);
            builder.AddComponentParameter(s15, "ValueChanged", valueChanged);
            builder.AddComponentParameter(s16, "ValueExpression", valueExpression);
            builder.AddComponentParameter(s17, "Columns", columns);
            // Once the component exists, the renderer calls this capture with the instance, which
            // is cast back to RadzenDropDownDataGrid<TValue> before it reaches reference.
            builder.AddComponentReferenceCapture(s18, component => reference((RadzenDropDownDataGrid<TValue>)component));
            builder.CloseComponent();
        }
    }
}

namespace __Blazor.SyraLix.Client.Pages.Components.DictionaryDropDownDataGridMultiple
{
    internal static class TypeInference
    {
        /// <summary>
        /// Forwards every argument unchanged to MultipleDropDownDataGrid.Create; the user grid's
        /// helper does the same, so all three signatures must stay in step.
        /// </summary>
        public static void CreateRadzenDropDownDataGrid_0<TValue>(RenderTreeBuilder builder, int seq, int s0, EventCallback<LoadDataArgs> loadData, int s1, bool allowFiltering,
            int s2, bool multiple, int s3, bool allowRowSelectOnRowClick, int s4, bool allowClear, int s5, bool isLoading, int s6, System.Collections.IEnumerable data,
            int s7, int count, int s8, string textProperty, int s9, string name, int s10, string valueProperty, int s11, string placeholder,
            int s12, string @class, int s13, EventCallback<object> change, int s14, TValue value, int s15, EventCallback<TValue> valueChanged,
            int s16, Expression<Func<TValue>> valueExpression, int s17, RenderFragment columns, int s18, Action<RadzenDropDownDataGrid<TValue>> reference)
            => MultipleDropDownDataGrid.Create(builder, seq, s0, loadData, s1, allowFiltering, s2, multiple, s3, allowRowSelectOnRowClick, s4, allowClear,
                s5, isLoading, s6, data, s7, count, s8, textProperty, s9, name, s10, valueProperty, s11, placeholder, s12, @class, s13, change,
                s14, value, s15, valueChanged, s16, valueExpression, s17, columns, s18, reference);
    }
}

namespace __Blazor.SyraLix.Client.Pages.Components.UserDropDownDataGridMultiple
{
    internal static class TypeInference
    {
        /// <summary>
        /// Same forwarding as the dictionary grid's helper.
        /// </summary>
        public static void CreateRadzenDropDownDataGrid_0<TValue>(RenderTreeBuilder builder, int seq, int s0, EventCallback<LoadDataArgs> loadData, int s1, bool allowFiltering,
            int s2, bool multiple, int s3, bool allowRowSelectOnRowClick, int s4, bool allowClear, int s5, bool isLoading, int s6, System.Collections.IEnumerable data,
            int s7, int count, int s8, string textProperty, int s9, string name, int s10, string valueProperty, int s11, string placeholder,
            int s12, string @class, int s13, EventCallback<object> change, int s14, TValue value, int s15, EventCallback<TValue> valueChanged,
            int s16, Expression<Func<TValue>> valueExpression, int s17, RenderFragment columns, int s18, Action<RadzenDropDownDataGrid<TValue>> reference)
            => MultipleDropDownDataGrid.Create(builder, seq, s0, loadData, s1, allowFiltering, s2, multiple, s3, allowRowSelectOnRowClick, s4, allowClear,
                s5, isLoading, s6, data, s7, count, s8, textProperty, s9, name, s10, valueProperty, s11, placeholder, s12, @class, s13, change,
                s14, value, s15, valueChanged, s16, valueExpression, s17, columns, s18, reference);
    }
}

namespace __Blazor.SyraLix.Client.Pages.Project.WorkItems.WorkItemsBoardComponents.WorkItemsBoard
{
    internal static class TypeInference
    {
        /// <summary>
        /// Data is untyped here too, so TValue comes only from the bound Value triple; change
        /// reports the new selection as object, separately from the typed ValueChanged.
        /// </summary>
        public static void CreateRadzenDropDown_0<TValue>(RenderTreeBuilder builder, int seq, int s0, System.Collections.IEnumerable data, int s1, string textProperty,
            int s2, string valueProperty, int s3, string placeholder, int s4, EventCallback<object> change, int s5, bool multiple, int s6, bool allowClear,
            int s7, string style, int s8, TValue value, int s9, EventCallback<TValue> valueChanged, int s10, Expression<Func<TValue>> valueExpression)
        {
            builder.OpenComponent<RadzenDropDown<TValue>>(seq);
            builder.AddComponentParameter(s0, "Data", data);
            builder.AddComponentParameter(s1, "TextProperty", textProperty);
            builder.AddComponentParameter(s2, "ValueProperty", valueProperty);
            builder.AddComponentParameter(s3, "Placeholder", placeholder);
            builder.AddComponentParameter(s4, "Change", change);
            builder.AddComponentParameter(s5, "Multiple", multiple);
            builder.AddComponentParameter(s6, "AllowClear", allowClear);
            builder.AddComponentParameter(s7, "Style", style);
            builder.AddComponentParameter(s8, "Value", value);
            builder.AddComponentParameter(s9, "ValueChanged", valueChanged);
            builder.AddComponentParameter(s10, "ValueExpression", valueExpression);
            builder.CloseComponent();
        }
    }
}
