/*
 * Creates a notice with one unread queue item per distinct, non-empty recipient id, saves it, and
 * then fans it out. Every given user id gets a push notification, and each recipient email gets
 * its own send-email command on the message bus. The notice is reloaded after saving so that its
 * recipients' emails can be read.
 */
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.Email;
using SyraLix.Shared.Models.Notices;
using Extensions;
using MassTransit;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SyraLix.Infrastructure.Services;

public class NoticeService(IApplicationDbContext context, IDateTimeService dateTimeService, IPushNotificationSender notificationSender, IBus bus) : INoticeService
{
    private readonly IApplicationDbContext _context = context;
    private readonly IDateTimeService _dateTimeService = dateTimeService;
    private readonly IPushNotificationSender _notificationSender = notificationSender;
    private readonly IBus _bus = bus;

    public async Task<NoticeModel> Create(int noticeTypeId, string noticeMessage, IReadOnlyList<string> userIds, CancellationToken cancellationToken)
    {
        // Blank and repeated ids are dropped, so ["a", "a", ""] yields a single queue item for
        // "a".
        var newEntity = new Notice
        {
            CreatedAt = _dateTimeService.Now.DateTime,
            Message = noticeMessage,
            NoticeTypeId = noticeTypeId,
            NoticeQueueItems = userIds.Where(id => !string.IsNullOrEmpty(id)).Distinct().Select(authorId => new NoticeQueueItem
            {
                IsRead = false,
                RecipientId = authorId
            }).ToList()
        };

        await _context.Notices.AddAsync(newEntity, cancellationToken);
        await _context.SaveChangesAsync(cancellationToken);

        // The push call receives the unfiltered userIds list, not the deduplicated recipients.
        await _notificationSender.SendPushNotification(userIds, noticeMessage);
        // The reload is needed because the freshly added entity has no Recipient navigations
        // loaded, and the email list below reads them.
        newEntity = await _context.Notices
            .Include(n => n.NoticeQueueItems)
            .ThenInclude(n => n.Recipient)
            .FirstOrDefaultAsync(n => n.Id == newEntity.Id, cancellationToken);

        var recipientEmails = newEntity!.NoticeQueueItems
            .Select(q => q.Recipient.Email)
            .ToList();

        if (recipientEmails.Count > 0)
        {
            // The subject is the description of the NoticeType enum value that noticeTypeId casts
            // to.
            var subject = ((NoticeType)noticeTypeId).GetDescription();
            foreach (var email in recipientEmails)
            {
                // One command per address gives each recipient a separate email.
                await _bus.Publish(new SendEmailCommand(subject!, newEntity.Message, new List<string> { email! }), cancellationToken);
            }
        }

        return newEntity!.MapToModel();
    }
}
