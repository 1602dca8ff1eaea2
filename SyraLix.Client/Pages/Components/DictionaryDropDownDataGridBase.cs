/*
 * Base class for the single-select dictionary dropdown. LoadData turns the grid's paging, filter
 * and sort arguments into an OData query, fetches Id and Name pairs through GetItemsAsync, stores
 * the page and total count, raises DataLoaded and triggers a re-render. Selection changes go to
 * the parent as a nullable long, and ReloadData lets the parent swap DefaultFilter and fetch again
 * through the grid reference captured by the render code.
 */
using Radzen;
using Radzen.Blazor;
using SyraLix.Client.Services.Notifications;
using SyraLix.Services.Shared.Extensions;
using SyraLix.Shared.Models;
using Microsoft.AspNetCore.Components;
using System.Net.Http;
using System.Text;

namespace SyraLix.Client.Pages.Components
{
    public class DictionaryDropDownDataGridBase : ComponentBase
    {
        [Parameter] public string EntityName { get; set; }
        [Parameter] public string? ObjectODataServiceRoute { get; set; }
        [Parameter] public long? SelectedObjectId { get; set; }
        [Parameter] public EventCallback<long?> SelectedObjectIdChanged { get; set; }
        [Parameter] public EventCallback<IEnumerable<DictionaryItemModel>> DataLoaded { get; set; }
        [Parameter] public bool AllowClear { get; set; } = true;
        [Parameter] public string? DefaultFilter { get; set; }
        [Parameter] public string? SelectedValue { get; set; }

        [Inject] private HttpClient _httpClient { get; set; }
        [Inject] private IUINotificationService NotificationService { get; set; }

        [Parameter] public string Name { get; set; }
        [Parameter] public bool Required { get; set; }
        protected string ValidationText => "Необходимо заполнить " + Name;

        protected RadzenDropDownDataGrid<long?>? ObjectsGrid;

        protected IEnumerable<DictionaryItemModel>? Objects { get; set; }
        protected int ObjectsCount { get; set; }

        protected bool IsLoading { get; set; }

        public async Task LoadData(LoadDataArgs args)
        {
            // A null argument returns before IsLoading is set, so nothing changes and no request
            // is made.
            if (args == null)
                return;

            IsLoading = true;

            // Skip defaults to 0 and Top to ClientPagesConstants.DataGridTop when the grid leaves
            // them unset.
            var filterString = new StringBuilder($"odata/{ObjectODataServiceRoute}?\r\n" +
                $"$count=true\r\n" +
                $"&$select=\r\n{nameof(DictionaryItemModel.Id)},\r\n{nameof(DictionaryItemModel.Name)}\r\n" +
                $"&$skip={args.Skip.GetValueOrDefault()}\r\n&$top={args.Top.GetValueOrDefault(ClientPagesConstants.DataGridTop)}");

            if (!string.IsNullOrWhiteSpace(args.Filter))
            {
                // Single quotes in the typed text are doubled to fit OData string-literal syntax,
                // then the result is URL-escaped; for example O'Hara becomes O''Hara before
                // escaping. DefaultFilter is appended verbatim and joined with and, so it must
                // already be a valid OData expression.
                filterString.Append($"&$filter=contains(tolower(Name), tolower('{Uri.EscapeDataString(args.Filter.Replace("'", "''"))}'))");

                if (!string.IsNullOrWhiteSpace(DefaultFilter))
                {
                    filterString.Append($" and {DefaultFilter}");
                }
            }
            else if (!string.IsNullOrWhiteSpace(DefaultFilter))
            {
                filterString.Append($"&$filter={DefaultFilter}");
            }

            if (!string.IsNullOrWhiteSpace(args.OrderBy))
            {
                filterString.Append($"&$orderby={args.OrderBy}");
            }
            else
            {
                // When the grid supplies no sort, results are ordered by Name ascending.
                filterString.Append($"&$orderby=Name asc");
            }

            // ConfigureAwait(false) may resume off the renderer's context, which is why the final
            // StateHasChanged goes through InvokeAsync.
            var response = await _httpClient.GetItemsAsync<DictionaryItemModel>(filterString.ToString(), EntityName).ConfigureAwait(false);

            // On failure, Objects and ObjectsCount keep the previous page, DataLoaded is not
            // raised, and an error notification is shown.
            if (response.IsSuccessStatus)
            {
                Objects = response.EntityResult!.Data.AsODataEnumerable();
                ObjectsCount = response.EntityResult.Count;

                await DataLoaded.InvokeAsync(Objects);
            }
            else
            {
                NotificationService.SendError(response.ResultInfo.Title, response.ResultInfo.Message);
            }

            IsLoading = false;

            await InvokeAsync(StateHasChanged);
        }

        protected async Task OnObjectChange(object value)
        {
            await SelectedObjectIdChanged.InvokeAsync((long?)value);
        }

        /// <summary>
        /// Does nothing until the grid has rendered. Otherwise it clears the current page, stores
        /// the new filter and asks the grid to reload, which calls LoadData again with the new
        /// DefaultFilter.
        /// </summary>
        public async Task ReloadData(string defaultFilter)
        {
            if (ObjectsGrid != null)
            {
                Objects = null;
                ObjectsCount = 0;
                DefaultFilter = defaultFilter;

                await ObjectsGrid.Reload();
            }
        }
    }
}
