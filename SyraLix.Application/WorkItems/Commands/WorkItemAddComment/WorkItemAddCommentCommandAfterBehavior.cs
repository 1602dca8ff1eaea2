/*
 * Runs as a MediatR post-processor once the add-comment handler has returned. It builds a notice
 * text from the template for this notice type, filled with the work item id, reloads the work item
 * and creates a notice addressed to that item's assigned user.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.Notices;
using SyraLix.Shared.Models.WorkItems;
using MediatR.Pipeline;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.WorkItems.Commands.WorkItemAddComment;

public class WorkItemAddCommentCommandAfterBehavior(INoticeService noticeService, IApplicationDbContext context)
    : IRequestPostProcessor<WorkItemAddCommentCommand, WorkItemCommentModel>
{
    public async Task Process(WorkItemAddCommentCommand request, WorkItemCommentModel response, CancellationToken cancellationToken)
    {
        // The template is picked by using the enum's integer value as an index, with the work item
        // id as its only format argument.
        var noticeMessage = string.Format(NoticeHelper.NoticeTypeMessages[(int)NoticeType.WorkItemAddComment], request.WorkItemId);

        var workItem = await context.WorkItems
            .Where(l => l.Id == request.WorkItemId)
            .SingleOrDefaultAsync(cancellationToken).ConfigureAwait(false);
        // This runs after the handler has saved the comment, so throwing here leaves the comment
        // stored but sends no notice.
        if (workItem is null)
            throw new NotFoundException("WorkItem", request.WorkItemId);

        // The recipient list holds only the work item's assigned user.
        await noticeService.Create((int)NoticeType.WorkItemAddComment, noticeMessage, new List<string> { workItem.AssignedUserId }, cancellationToken);
    }
}
