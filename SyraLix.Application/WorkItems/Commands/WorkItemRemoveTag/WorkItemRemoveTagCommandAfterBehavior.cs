/*
 * Notifies the assigned user after a tag has been removed from a work item. The handler returns
 * only the tag id, so the work item is loaded again here to find its assignee. If the item no
 * longer exists, a NotFoundException is raised, and by then the tag removal has already been
 * saved.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.Notices;
using SyraLix.Shared.Models.WorkItems;
using MediatR.Pipeline;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.WorkItems.Commands.WorkItemRemoveTag;

/// <summary>
/// Пост-обработчик для WorkItemRemoveTagCommand.
/// Отправляет уведомление об удалении тега назначенному пользователю.
/// </summary>
public class WorkItemRemoveTagCommandAfterBehavior : IRequestPostProcessor<WorkItemRemoveTagCommand, long>
{
    private readonly INoticeService _noticeService;
    private readonly IApplicationDbContext _context;
    
    public WorkItemRemoveTagCommandAfterBehavior(INoticeService noticeService, IApplicationDbContext context)
    {
        _noticeService = noticeService;
        _context = context;
    }
    
    public async Task Process(WorkItemRemoveTagCommand request, long response, CancellationToken cancellationToken)
    {
        // The message is built before the lookup, with the work item id as the format argument.
        var noticeMessage = string.Format(
            NoticeHelper.NoticeTypeMessages[(int)NoticeType.WorkItemRemoveTag],
            request.WorkItemId);

        // Only the work item is read here, without its tags, and its AssignedUserId becomes the
        // single recipient.
        var entity = await _context.WorkItems.Where(l => l.Id == request.WorkItemId).SingleOrDefaultAsync(cancellationToken)
            .ConfigureAwait(false);

        if (entity is null)
        {
            throw new NotFoundException(nameof(WorkItem), request.WorkItemId);
        }

        await _noticeService.Create((int)NoticeType.WorkItemRemoveTag, noticeMessage, new List<string> { entity.AssignedUserId }, cancellationToken);
    }
}
