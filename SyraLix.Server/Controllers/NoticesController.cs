/*
 * Reports the caller's unread notice count and marks notices read, always on behalf of the
 * signed-in user.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Mvc;
using SyraLix.Shared.Models.Notices;

namespace SyraLix.Server.Controllers;

public sealed class NoticesController : ApiControllerBase
{
    /// <summary>
    /// Число непрочитанных уведомлений текущего пользователя.
    /// </summary>
    [HttpGet]
    public Task<int> UnreadCount() => Send(new NoticeGetUnreadCountQuery { UserId = User.FindFirstValue(ClaimTypes.NameIdentifier)! });

    [HttpPut("Read")]
    public Task<List<long>> Read(NoticeReadCommand command)
    {
        // Any recipient sent by the client is overwritten with the caller's id before dispatch.
        command.RecipientId = User.FindFirstValue(ClaimTypes.NameIdentifier)!;
        return Send(command);
    }
}
