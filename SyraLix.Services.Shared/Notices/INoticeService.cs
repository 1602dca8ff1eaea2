/*
 * Declares the contract for notices: marking notices read via a command, and counting unread ones.
 */
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.Notices;

namespace SyraLix.Services.Shared.Notices;

public interface INoticeService
{
    /// <summary>
    /// Marking read answers with a list of long values rather than models.
    /// </summary>
    Task<ApiResponseModel<List<long>>> ReadAsync(NoticeReadCommand command);
    Task<ApiResponseModel<int>> UnreadCountAsync();
}
