/*
 * After the change-assigned-user handler returns, reloads the work item with its assigned user and
 * creates one notice addressed to both the new and the previous assignee. MediatR runs this
 * post-processor once the handler has completed, so the reload sees the saved assignment.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.Notices;
using SyraLix.Shared.Models.WorkItems;
using MediatR.Pipeline;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.WorkItems.Commands.WorkItemChangeAssignedUser;

public class WorkItemChangeAssignedUserCommandAfterBehavior : IRequestPostProcessor<WorkItemChangeAssignedUserCommand, WorkItemModel>
{
    private readonly INoticeService _noticeService;
    private readonly IApplicationDbContext _context;

    public WorkItemChangeAssignedUserCommandAfterBehavior(INoticeService noticeService, IApplicationDbContext context)
    {
        _noticeService = noticeService;
        _context = context;
    }

    public async Task Process(WorkItemChangeAssignedUserCommand request, WorkItemModel response, CancellationToken cancellationToken)
    {
        var noticeType = (int)NoticeType.WorkItemChangeAssignedUser;

        // Reloads rather than using the response because the notice text needs the AssignedUser
        // navigation, which Include fills; an unknown id throws NotFoundException and no notice is
        // created.
        WorkItem? entity = await _context.WorkItems
                               .Where(l => l.Id == request.WorkItemId)
                               .Include(w => w.AssignedUser)
                               .SingleOrDefaultAsync(cancellationToken)
                               .ConfigureAwait(false) ??
                           throw new NotFoundException(nameof(WorkItem), request.WorkItemId);

        // The template is chosen by the notice type number and filled with the item id as {0} and
        // the assigned user object as {1}.
        var description = string.Format(NoticeHelper.NoticeTypeMessages[noticeType], request.WorkItemId, entity.AssignedUser);

        // The recipient list holds the new assignee first, then the previous one; the returned
        // value is discarded.
        _ = await _noticeService
                .Create(noticeType, description, new List<string> { request.AssignedUserId, request.PreviousAssignedUserId }, cancellationToken);
    }
}
