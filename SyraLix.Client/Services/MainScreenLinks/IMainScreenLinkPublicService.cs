/*
 * Declares the public read of dashboard links, paged by skip and top and shaped by OData-style
 * filter and orderby strings.
 */
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.MainScreenLink;

namespace SyraLix.Client.Services.MainScreenLinks
{
    public interface IMainScreenLinkPublicService
    {
        /// <summary>
        /// Получение ссылок для дашборда
        /// </summary>
        Task<ApiResponseModel<ODataResponceModel<MainScreenLinkModel>>> GetItemsAsync(int skip, int top, string filter, string orderby);
           
    }
}
