/*
 * Multi-select version of the user dropdown base. LoadData builds the same OData query for Id and
 * the three name parts: it searches LastName, applies an optional DefaultFilter, sorts by LastName
 * ascending by default, and stores the returned page and count. Selections reach the parent as a
 * List of string ids, and there is no ReloadData here.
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
    public class UserDropDownDataGridMultipleBase : ComponentBase
    {
        [Parameter] public string EntityName { get; set; }
        [Parameter] public string? ObjectODataServiceRoute { get; set; }
        [Parameter] public bool AllowClear { get; set; } = true;
        [Parameter] public string? DefaultFilter { get; set; }
        /// <summary>
        /// Defaults to an empty list, so the bound value is not null unless a parent passes null.
        /// </summary>
        [Parameter] public List<string> Values { get; set; } = new List<string>();

        [Inject] private HttpClient _httpClient { get; set; }
        [Inject] private IUINotificationService NotificationService { get; set; }

        [Parameter] public string Name { get; set; }

        protected RadzenDropDownDataGrid<List<string>>? ObjectsGrid;

        protected ODataEnumerable<UserInfoModel>? Objects { get; set; }
        protected int ObjectsCount { get; set; }

        protected bool IsLoading { get; set; }

        public async Task LoadData(LoadDataArgs args)
        {
            // A null argument returns without a request or a change to IsLoading.
            if (args == null)
                return;

            IsLoading = true;

            var filterString = new StringBuilder($"odata/{ObjectODataServiceRoute}?$count=true" +
                $"&$select={nameof(UserInfoModel.Id)},{nameof(UserInfoModel.LastName)},{nameof(UserInfoModel.FirstName)},{nameof(UserInfoModel.MidName)}" +
                $"&$skip={args.Skip.GetValueOrDefault()}&$top={args.Top.GetValueOrDefault(ClientPagesConstants.DataGridTop)}");

            if (!string.IsNullOrWhiteSpace(args.Filter))
            {
                // Only LastName is searched. Quotes are doubled for OData, the text is
                // URL-escaped, and DefaultFilter is joined with and.
                filterString.Append($"&$filter=contains(tolower({nameof(UserInfoModel.LastName)}), tolower('{Uri.EscapeDataString(args.Filter.Replace("'", "''"))}'))");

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
                filterString.Append($"&$orderby={nameof(UserInfoModel.LastName)} asc");
            }

            // ConfigureAwait(false) may resume off the renderer's context, hence the InvokeAsync
            // around StateHasChanged.
            var response = await _httpClient.GetItemsAsync<UserInfoModel>(filterString.ToString(), EntityName).ConfigureAwait(false);

            // A failed request keeps the previous page and only shows an error notification.
            if (response.IsSuccessStatus)
            {
                Objects = response.EntityResult!.Data.AsODataEnumerable();
                ObjectsCount = response.EntityResult.Count;
            }
            else
            {
                NotificationService.SendError(response.ResultInfo.Title, response.ResultInfo.Message);
            }

            IsLoading = false;

            await InvokeAsync(StateHasChanged);
        }

        [Parameter]
        public EventCallback<List<string>> SelectedObjectIdChanged { get; set; }
        protected async Task OnObjectChange(object value)
        {
            // The selected values are copied into a new List, so the parent gets its own list
            // instead of the grid's collection.
            await SelectedObjectIdChanged.InvokeAsync(((IEnumerable<string>)value).ToList());
        }
    }
}
