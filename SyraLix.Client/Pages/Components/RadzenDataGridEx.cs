/*
 * Subclass of RadzenDataGrid that only changes its defaults. Its constructor sets Russian labels
 * for paging, the empty state, grouping, column picking and the advanced filter menu. It also
 * turns on paging, sorting, filtering, column resizing and column picking, so grids built from it
 * share these settings without repeating them in markup.
 */
using Radzen;
using Radzen.Blazor;

namespace SyraLix.Client.Pages.Components
{
    /// <summary>
    /// Lets child columns infer TItem from this grid, as they do inside RadzenDataGrid.
    /// </summary>
    [Microsoft.AspNetCore.Components.CascadingTypeParameter(nameof(TItem))]
    public class RadzenDataGridEx<TItem> : RadzenDataGrid<TItem>
    {
        //Тител в шапке таблицы
        private const string DataGridPagingSummaryFormat = @"Отображается страница {0} из {1} (всего {2} записей)";
        private const string DataGridPageSizeText = "записей на странице";
        private const string DataGridEmptyText = "Нет записей";
        private const string DataGridGroupPanelText = "Перетащите сюда название колонки для группировки";

        //Контейнет для отбора колонок
        private const string DataGridAllColumnsText = "Все";
        private const string DataGridColumnsText = "Колонки";
        private const string DataGridColumnsShowingText = "колонок отображается";

        //Для формы ввода фильтра новый
        private const string DataGridOrOperatorText = "Или";
        private const string DataGridEqualsText = "Равно";
        private const string DataGridNotEqualsText = "Не равно";
        private const string DataGridGreaterThanOrEqualsText = "Больше или равно";
        private const string DataGridGreaterThanText = "Больше";
        private const string DataGridLessThanText = "Меньше";
        private const string DataGridLessThanOrEqualsText = "Меньше или равно";
        private const string DataGridIsNullText = "Не заполнено";
        private const string DataGridIsNotNullText = "Заполнено";
        private const string DataGridClearFilterText = "Очистить";
        private const string DataGridApplyFilterText = "Применить";
        private const string DataGridContainsText = "Содержит";
        private const string DataGridStartsWithText = "Начинается с";
        private const string DataGridEndsWithText = "Заканчивается на";
        private const string DataGridDoesNotContainText = "Не содержит";
        private const string DataGridIsEmptyText = "Пустое";
        private const string DataGridIsNotEmptyText = "Не пустое";
        private const string DataGridAndOperatorText = "И";

        /// <summary>
        /// Page sizes offered in the pager, set once per instance and assigned to PageSizeOptions.
        /// </summary>
        private readonly IEnumerable<int> _dataGridPageSizeOptions;

        /// <summary>
        /// Values are assigned in the constructor, before Blazor applies parameters, so they act as
        /// defaults: any of them passed explicitly in markup overrides the value set here.
        /// </summary>
        public RadzenDataGridEx()
        {
            _dataGridPageSizeOptions = new [] { 5, 10, 20, 30, 50, 100 };

            //Конфигурация RadzenDataGrid под русский язык
            EmptyText = DataGridEmptyText;
            AllowColumnResize = true;
            // The format receives the current page, the page count and the total record count as
            // {0}, {1} and {2}.
            PagingSummaryFormat = DataGridPagingSummaryFormat;
            PageSizeText = DataGridPageSizeText;
            PageSizeOptions = _dataGridPageSizeOptions;
            ShowPagingSummary = true;
            // Filtering ignores case, so a Contains filter written in lowercase also matches
            // capitalised text.
            FilterCaseSensitivity = FilterCaseSensitivity.CaseInsensitive;
            AllowFiltering = true;
            AllowPaging = true;
            AllowSorting = true;
            // Single edit mode lets only one row be in edit at a time.
            EditMode = DataGridEditMode.Single;
            // Advanced filter mode uses the filter menu whose operator labels are set below.
            FilterMode = FilterMode.Advanced;
            // Clicking a row does not select it.
            AllowRowSelectOnRowClick = false;
            GroupPanelText = DataGridGroupPanelText;
            //---- настройки контейнера для отбора колонок
            AllowColumnPicking = true;
            AllColumnsText = DataGridAllColumnsText;
            ColumnsText = DataGridColumnsText;
            ColumnsShowingText = DataGridColumnsShowingText;

            //---- настройки формы ввода фильтра новый как в excel
            OrOperatorText = DataGridOrOperatorText;
            EqualsText = DataGridEqualsText;
            NotEqualsText = DataGridNotEqualsText;
            GreaterThanOrEqualsText = DataGridGreaterThanOrEqualsText;
            GreaterThanText = DataGridGreaterThanText;
            LessThanText = DataGridLessThanText;
            LessThanOrEqualsText = DataGridLessThanOrEqualsText;
            IsNullText = DataGridIsNullText;
            IsNotNullText = DataGridIsNotNullText;
            ClearFilterText = DataGridClearFilterText;
            ApplyFilterText = DataGridApplyFilterText;
            ContainsText = DataGridContainsText;
            StartsWithText = DataGridStartsWithText;
            EndsWithText = DataGridEndsWithText;
            DoesNotContainText = DataGridDoesNotContainText;
            IsEmptyText = DataGridIsEmptyText;
            IsNotEmptyText = DataGridIsNotEmptyText;
            AndOperatorText = DataGridAndOperatorText;
        }
    }
}
