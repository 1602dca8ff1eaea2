using SyraLix.Client.Pages.Components;
using SyraLix.Client.Services.Notifications;
using SyraLix.Services.Shared.Extensions;
using SyraLix.Shared.Models;
using Microsoft.AspNetCore.Components;
using Radzen;
using System.Text;

namespace SyraLix.Client.Pages
{
    /// <summary>
    /// Paged list fed by OData. The grid's LoadData event calls LoadData, which builds the query
    /// from skip, top, filter and order.
    /// </summary>
    public abstract class BaseListPage<TModel> : ComponentBase
        where TModel: BaseModel, new()
    {
        /// <summary>
        /// Part of {ObjectTitle} in: Успешно получены {ObjectTitle}
        /// </summary>
        protected abstract string ObjectTitle { get; }
        /// <summary>
        /// Part of API/odata/{ObjectODataControllerRoute} - Example api/predicts
        /// </summary>
        protected abstract string ObjectODataControllerRoute { get; }
        /// <summary>
        /// Part of API/{ObjectControllerRoute} - Example api/predicts
        /// </summary>
        protected abstract string ObjectControllerRoute { get; }

        /// <summary>
        /// Выражение выборки для получение определенных полей
        /// </summary>
        protected abstract string SelectFieldsExpression { get; }

        /// <summary>
        /// Выражение выборки для получение определенных полей другой таблицы
        /// </summary>
        protected virtual string ExpandExpression => string.Empty;

        /// <summary>
        /// Дополнительный фильтр по скрытым данным, добавляется к пользовательскому фильтру.
        /// Данный фильтр позволяет сделать форму с дополнительным инпутом, например дата или конкретный пользователь.
        /// </summary>
        protected string DefaultFilter { get; set; } = string.Empty;

        /// <summary>
        /// string expression to filter data using Linq
        /// </summary>
        protected string CurrentFilter { get; set; }

        /// <summary>
        /// string expression to filter data with default Filter
        /// </summary>
        protected string CurrentFilterWithDefaultFilter { get; set; }

        /// <summary>
        /// Текущее строковое выражение для сортировки
        /// </summary>
        protected string CurrentOrder { get; set; }

        /// <summary>
        /// default sorting expression
        /// </summary>
        protected abstract string DefaultOrderbyExpression { get; }

        [Inject]
        protected IUINotificationService NotificationService { get; set; }

        [Inject]
        protected HttpClient _httpClient { get; set; }

        protected RadzenDataGridEx<TModel> Grid { get; set; }

        /// <summary>
        /// список объектов для вывода в таблице
        /// </summary>
        protected ODataEnumerable<TModel> Objects { get; private set; }

        /// <summary>
        /// Кол-во записей в таблице с учетом фильтра и сортировки но без учета пэйджирования
        /// </summary>
        protected int Count { get; set; }

        /// <summary>
        /// Имеет значение TRUE если таблица в режиме загрузки. Может быть полезно для отображения сообщения "загрузка данных, секунду..." 
        /// </summary>
        protected bool IsLoading { get; private set; }

        protected async Task LoadData(LoadDataArgs args)
        {
            IsLoading = true;

            // A missing Skip starts at 0, and a missing Top falls back to
            // ClientPagesConstants.DataGridTop.
            var apiResponseResult = await GetItemsAsync(args.Skip.GetValueOrDefault(), args.Top.GetValueOrDefault(ClientPagesConstants.DataGridTop), args.Filter, args.OrderBy);

            // On failure Objects and Count keep their previous values, so the grid still shows the
            // last page that loaded.
            if (apiResponseResult.IsSuccessStatus)
            {
                Objects = apiResponseResult.EntityResult.Data.AsODataEnumerable();
                Count = apiResponseResult.EntityResult.Count;
            }
            else
            {
                NotificationService.SendError(apiResponseResult.ResultInfo.Title, apiResponseResult.ResultInfo.Message, 15000);
            }

            // Reset in both branches, so the grid leaves its loading state after an error response
            // too.
            IsLoading = false;
        }
        private async Task<ApiResponseModel<ODataResponceModel<TModel>>> GetItemsAsync(int skip, int top, string filter, string orderby)
        {
            // $count=true makes the response carry the total before paging, and that total becomes
            // Count.
            StringBuilder urlBuilder = new StringBuilder($"odata/{ObjectODataControllerRoute}?$count=true&$select={SelectFieldsExpression}");

            if (!string.IsNullOrEmpty(ExpandExpression))
            {
                urlBuilder.Append(ExpandExpression);
            }

            urlBuilder.Append($"&$skip={skip}");
            urlBuilder.Append($"&$top={top}");

            if (!string.IsNullOrWhiteSpace(filter))
            {
                CurrentFilter = filter;

                // The user filter is wrapped in brackets before the default filter is joined with
                // "and", so an "or" inside it cannot bypass the default. For example, "A or B"
                // with default "C" becomes "(A or B) and C".
                urlBuilder.Append($"&$filter=({Uri.EscapeDataString(filter)})");

                if (!string.IsNullOrWhiteSpace(this.DefaultFilter))
                {
                    urlBuilder.Append($" and {this.DefaultFilter}");

                    CurrentFilterWithDefaultFilter = "(" + filter + ") and " + this.DefaultFilter;
                }
            }
            else if (!string.IsNullOrWhiteSpace(this.DefaultFilter))
            {
                urlBuilder.Append($"&$filter={this.DefaultFilter}");
            }

            // Without a sort from the grid the default order is used, so $skip and $top always
            // page over a fixed order.
            if (!string.IsNullOrWhiteSpace(orderby))
            {
                urlBuilder.Append($"&$orderby={orderby}");

                CurrentOrder = orderby;
            }
            else
            {
                urlBuilder.Append($"&$orderby={DefaultOrderbyExpression}");

                CurrentOrder = DefaultOrderbyExpression;
            }

            return await _httpClient.GetItemsAsync<TModel>(urlBuilder.ToString(), ObjectTitle).ConfigureAwait(false);
        }
    }
}
