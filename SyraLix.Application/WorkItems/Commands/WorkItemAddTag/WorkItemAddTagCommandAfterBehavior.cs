/*
 * Runs as a MediatR post-processor once the add-tag handler has returned. It builds a notice text
 * from the template for this notice type, filled with the work item id and the tag, reloads the
 * work item and creates a notice for that item's assigned user.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.Notices;
using SyraLix.Shared.Models.WorkItems;
using MediatR.Pipeline;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.WorkItems.Commands.WorkItemAddTag;

public class WorkItemAddTagCommandAfterBehavior(INoticeService noticeService, IApplicationDbContext context)
    : IRequestPostProcessor<WorkItemAddTagCommand, WorkItemTagModel>
{
    public async Task Process(WorkItemAddTagCommand request, WorkItemTagModel response, CancellationToken cancellationToken)
    {
        // The work item id and the tag are the template's two format arguments, in that order.
        var noticeMessage = string.Format(NoticeHelper.NoticeTypeMessages[(int)NoticeType.WorkItemAddTag], request.WorkItemId, request.Tag);

        var workItem = await context.WorkItems
            .Where(l => l.Id == request.WorkItemId)
            .SingleOrDefaultAsync(cancellationToken).ConfigureAwait(false);
        if(workItem is null)
            throw new NotFoundException("WorkItem", request.WorkItemId);

        // The handler returns normally when the tag already existed, so this notice is created on
        // a repeated add as well as on a new one.
        await noticeService.Create((int)NoticeType.WorkItemAddTag, noticeMessage, new List<string> { workItem.AssignedUserId }, cancellationToken);
    }
}
