/*
 * Counts a user's unread notice queue entries in one database query and returns the EF Core task
 * directly without awaiting it.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.Notices;

namespace SyraLix.Application.Notices.Queries.NoticeGetUnreadCount;

/// <summary>
/// Число непрочитанных уведомлений получателя.
/// </summary>
public sealed class NoticeGetUnreadCountQueryHandler(IApplicationDbContext context) : IRequestHandler<NoticeGetUnreadCountQuery, int>
{
    public Task<int> Handle(NoticeGetUnreadCountQuery request, CancellationToken cancellationToken)
    {
        if (request is null)
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));

        // The request's UserId is matched against RecipientId; a user with no unread entries gets
        // 0.
        return context.NoticesQueueItems
            .CountAsync(q => q.RecipientId == request.UserId && !q.IsRead, cancellationToken);
    }
}
