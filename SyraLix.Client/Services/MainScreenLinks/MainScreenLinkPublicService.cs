/*
 * Fetches a page of main-screen links from the public API as an OData request. The constructor
 * takes a named client from the factory. GetItemsAsync builds the query text, adds optional filter
 * and ordering, and passes it to a shared GET extension that returns the wrapped OData response.
 */
using SyraLix.Services.Shared.Extensions;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.MainScreenLink;
using System.Net.Http.Json;
using System.Text;

namespace SyraLix.Client.Services.MainScreenLinks;

/// <summary>
/// Публичный сервис работы с сылками на главном экране
/// </summary>
public class MainScreenLinkPublicService : IMainScreenLinkPublicService
{
    private readonly HttpClient _httpClient;

    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="clientFactory">Фабрика HTTP-клиентов</param>
    public MainScreenLinkPublicService(IHttpClientFactory clientFactory)
    {
        _httpClient = clientFactory.CreateClient("SyraLix.ServerAPIPublic");
    }

    /// <inheritdoc/>
    public async Task<ApiResponseModel<ODataResponceModel<MainScreenLinkModel>>> GetItemsAsync(int skip, int top, string filter, string orderby) 
    {
        // Asks for the total count and only six fields, named via nameof so that model renames
        // carry into the query; for example, skip 20 and top 10 give $skip=20 and $top=10.
        StringBuilder queryBuilder = new($"odata/MainScreenLinksOdata?" +
            "\r\n$count=true" +
            $"\r\n&$select=" +
            $"\r\n{nameof(MainScreenLinkModel.Id)}," +
            $"\r\n{nameof(MainScreenLinkModel.Title)}," +
            $"\r\n{nameof(MainScreenLinkModel.Description)}," +
            $"\r\n{nameof(MainScreenLinkModel.LinkUrl)}," +
            $"\r\n{nameof(MainScreenLinkModel.ImageContent)}," +
            $"\r\n{nameof(MainScreenLinkModel.Order)}" +
            $"\r\n&$skip={skip}" +
            $"\r\n&$top={top}");

        // The filter text is appended as given, and only when it is not blank.
        if (!string.IsNullOrWhiteSpace(filter))
        {
            queryBuilder.Append($"&$filter={filter}");
        }

        // When the caller gives no ordering, links come back sorted by Order ascending.
        if (!string.IsNullOrWhiteSpace(orderby))
        {
            queryBuilder.Append($"&$orderby={orderby}");
        }
        else
        {
            queryBuilder.Append("&$orderby=Order asc");
        }

        return await _httpClient.GetItemsAsync<MainScreenLinkModel>(queryBuilder.ToString(), "Ссылка на главном экране").ConfigureAwait(false);
    }
}
