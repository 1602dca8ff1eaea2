/*
 * Sends create, update and delete requests for main screen links through HttpClient extension
 * helpers, and reads a single link for editing from an OData endpoint. GetForEditAsync converts
 * any exception into a response carrying error info instead of throwing.
 */
using SyraLix.Services.Shared.Extensions;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.MainScreenLink;
using System.Net.Http.Json;

namespace SyraLix.Client.Services.MainScreenLinks
{
    public class MainScreenLinkService : IMainScreenLinkService
    {
        private readonly HttpClient _httpClient;

        public MainScreenLinkService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public Task<ApiResponseModel<MainScreenLinkCreateCommand>> CreateAsync(MainScreenLinkCreateCommand model)
        {
            return _httpClient.PostAsync<MainScreenLinkCreateCommand, MainScreenLinkCreateCommand>(model, "MainScreenLinks/Create", "Ссылка на главном экране");
        }

        public Task<ApiResponseModel<MainScreenLinkModel>> DeleteAsync(long id)
        {
            // The id is appended as a path segment, so id 42 gives MainScreenLinks/Delete/42.
            return _httpClient.DeleteAsync<MainScreenLinkModel>("MainScreenLinks/Delete/" + id, "Ссылка на главном экране");
        }

        public async Task<ApiResponseModel<MainScreenLinkModel>> GetForEditAsync(long id)
        {
            var result = new ApiResponseModel<MainScreenLinkModel>();
            try
            {
                // Uses OData key syntax, so id 42 requests odata/MainScreenLinksOdata(42).
                var entityModel = await _httpClient.GetFromJsonAsync<MainScreenLinkModel>("odata/MainScreenLinksOdata(" + id + ")").ConfigureAwait(false);
                result.IsSuccessStatus = true;
                result.EntityResult = entityModel;
            }
            catch (Exception ex)
            {
                // HTTP error statuses and JSON parse failures both land here. IsSuccessStatus is
                // not set, and the full exception text is added to the message.
                result.ResultInfo = new ApiResponseInfoModel { Title = "Ошибка получения данных", Message = "При загрузке данных произошла ошибка. Попробуйте зайти на страницу снова. Детали ошибки" + ": " + ex };
            }

            return result;
        }

        public Task<ApiResponseModel<MainScreenLinkUpdateCommand>> UpdateAsync(MainScreenLinkUpdateCommand model)
        {
            // The command type serves as both the request body and the response entity type, as in
            // CreateAsync.
            return _httpClient.PostAsync<MainScreenLinkUpdateCommand, MainScreenLinkUpdateCommand>(model, "MainScreenLinks/Update", "Ссылка на главном экране");
        }
    }
}
