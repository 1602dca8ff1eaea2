/*
 * After a copy is saved, sends a notice with the source item's id to the assignee of the copy, as
 * returned by the handler.
 */
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.Notices;
using SyraLix.Shared.Models.WorkItems;
using MediatR.Pipeline;

namespace SyraLix.Application.WorkItems.Commands.WorkItemCopy;

public class WorkItemCopyCommandAfterBehavior : IRequestPostProcessor<WorkItemCopyCommand, WorkItemModel>
{
    private readonly INoticeService _noticeService;

    public WorkItemCopyCommandAfterBehavior(INoticeService noticeService)
    {
        _noticeService = noticeService;
    }

    public async Task Process(WorkItemCopyCommand request, WorkItemModel response, CancellationToken cancellationToken)
    {
        var noticeType = (int)NoticeType.WorkItemCopy;

        // Only the id of the item copied from fills the template, not the new copy's id from the
        // response.
        var description = string.Format(NoticeHelper.NoticeTypeMessages[noticeType], request.WorkItemId);

        _ = await _noticeService
                .Create(noticeType, description, new List<string> { response.AssignedUserId }, cancellationToken);
    }
}
