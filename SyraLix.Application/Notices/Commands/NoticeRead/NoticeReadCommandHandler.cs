/*
 * Marks a recipient's unread queue entries for the requested notices as read and returns the
 * notice ids that actually changed. Handle checks the request synchronously, then HandleInternal
 * loads, stamps and saves the entries.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.Notices;

namespace SyraLix.Application.Notices.Commands.NoticeRead;

/// <summary>
/// Отмечает уведомления получателя прочитанными; возвращает идентификаторы отмеченных уведомлений.
/// </summary>
public sealed class NoticeReadCommandHandler(IApplicationDbContext context, IDateTimeService dateTimeService)
    : IRequestHandler<NoticeReadCommand, List<long>>
{
    /// <summary>
    /// The check sits outside the async method, so a null request throws at the call rather than
    /// inside the returned task.
    /// </summary>
    public Task<List<long>> Handle(NoticeReadCommand request, CancellationToken cancellationToken)
    {
        if (request is null)
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));

        return HandleInternal(request, cancellationToken);
    }

    private async Task<List<long>> HandleInternal(NoticeReadCommand request, CancellationToken cancellationToken)
    {
        var items = await context.NoticesQueueItems
            .Where(q => request.NoticeIds.Contains(q.NoticeId) && q.RecipientId == request.RecipientId && !q.IsRead)
            .ToListAsync(cancellationToken).ConfigureAwait(false);

        foreach (var item in items)
        {
            item.IsRead = true;
            item.ReadAt = dateTimeService.Now.DateTime;
        }

        await context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
        // Already-read entries and entries of other recipients were filtered out by the query, so
        // their ids never appear in the result.
        return items.Select(q => q.NoticeId).ToList();
    }
}
