/*
 * Backs a dropdown grid that picks one cash flow activity by Id and loads activities page by page
 * from an OData endpoint. The grid calls LoadData with paging, search and sort arguments. LoadData
 * builds the query, stores the returned page and total count, and then re-renders. A chosen value
 * goes back to the parent through SelectedObjectIdChanged. ReloadData lets the parent replace
 * DefaultFilter and force a fresh load.
 */
using SyraLix.Client.Services.Notifications;
using SyraLix.Services.Shared.Extensions;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.CashFlowActivities;
using Microsoft.AspNetCore.Components;
using Radzen;
using Radzen.Blazor;
using System.Net.Http;
using System.Text;

namespace SyraLix.Client.Pages.CashFlowActivities;
public class CashFlowActivitySelectBase : ComponentBase
{
    [Inject]
    private HttpClient httpClient { get; set; }
    [Inject]
    private IUINotificationService NotificationService { get; set; }
    protected RadzenDropDownDataGrid<long> ObjectsGrid;
    [Parameter]
    public long SelectedObjectId { get; set; }
    [Parameter]
    public EventCallback<long> SelectedObjectIdChanged { get; set; }
    [Parameter]
    public string DefaultFilter { get; set; }
    [Parameter]
    public string SelectedValue { get; set; }
    protected IEnumerable<CashFlowActivityModel> Objects { get; set; }
    protected int ObjectsCount { get; set; }
    protected bool IsLoading { get; set; }

    public async Task LoadData(LoadDataArgs args)
    {
        IsLoading = true;
        // Skip falls back to 0 and top to ClientPagesConstants.DataGridTop when the grid leaves
        // them null.
        StringBuilder sb = new StringBuilder($"odata/CashFlowActivitiesOdata?\r\n" +
            $"$count=true\r\n" +
            $"&$select=\r\n" +
            $"{nameof(CashFlowActivityModel.Id)},\r\n" +
            $"{nameof(CashFlowActivityModel.Name)},\r\n" +
            $"{nameof(CashFlowActivityModel.IsIncome)}\r\n" +
            $"&$skip={args.Skip.GetValueOrDefault()}\r\n" +
            $"&$top={args.Top.GetValueOrDefault(ClientPagesConstants.DataGridTop)}");

        if (!string.IsNullOrWhiteSpace(args.Filter))
        {
            // Single quotes are doubled before URL escaping so the typed text forms one OData
            // string literal, e.g. O'Neil becomes O''Neil. Both sides are lower-cased, so the
            // match ignores case.
            sb.Append($"&$filter=contains(tolower({nameof(CashFlowActivityModel.Name)}), tolower('{Uri.EscapeDataString(args.Filter.Replace("'", "''"))}'))");

            // DefaultFilter is joined with "and" to the search condition, and it is used alone
            // when no search text is typed.
            if (!string.IsNullOrWhiteSpace(DefaultFilter))
                sb.Append($" and {DefaultFilter}");
        }
        else if (!string.IsNullOrWhiteSpace(DefaultFilter))
            sb.Append($"&$filter={DefaultFilter}");

        if (!string.IsNullOrWhiteSpace(args.OrderBy))
            sb.Append($"&$orderby={args.OrderBy}");
        else
            sb.Append($"&$orderby={nameof(CashFlowActivityModel.IsIncome)} desc,{nameof(CashFlowActivityModel.Name)} asc");

        var response = await httpClient.GetItemsAsync<CashFlowActivityModel>(sb.ToString(), "Статья ДДС").ConfigureAwait(false);

        if (response.IsSuccessStatus)
        {
            Objects = response.EntityResult.Data.AsODataEnumerable();
            ObjectsCount = response.EntityResult.Count;
        }
        else
        {
            // On failure, Objects and ObjectsCount keep their previous values, and the error is
            // shown with a display value of 15000.
            NotificationService.SendError(response.ResultInfo.Title, response.ResultInfo.Message, 15000);
        }

        IsLoading = false;
        await InvokeAsync(StateHasChanged);
    }

    protected async Task OnObjectChange(object value)
    {
        await SelectedObjectIdChanged.InvokeAsync((long)value);
    }

    public async Task ReloadData(string defaultFilter)
    {
        // Does nothing until the grid reference has been captured. Otherwise it clears the cached
        // page and count, stores the new filter, and then asks the grid to reload.
        if (ObjectsGrid != null)
        {
            Objects = null;
            ObjectsCount = 0;
            DefaultFilter = defaultFilter;
            await ObjectsGrid.Reload();
        }
    }
}
