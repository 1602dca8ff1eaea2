/*
 * After a status change succeeds, builds a notice carrying the work item id and the new status's
 * description, and sends it to the assignee given in the handler's response.
 */
using Extensions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.Notices;
using SyraLix.Shared.Models.WorkItems;
using MediatR.Pipeline;

namespace SyraLix.Application.WorkItems.Commands.WorkItemChangeStatus;

public class WorkItemChangeStatusCommandAfterBehavior : IRequestPostProcessor<WorkItemChangeStatusCommand, WorkItemModel>
{
    private readonly INoticeService _noticeService;

    public WorkItemChangeStatusCommandAfterBehavior(INoticeService noticeService)
    {
        _noticeService = noticeService;
    }

    public async Task Process(WorkItemChangeStatusCommand request, WorkItemModel response, CancellationToken cancellationToken)
    {
        var noticeType = (int)NoticeType.WorkItemChangeStatus;

        // NewStatus is cast to the WorkItemStatus enum, and GetDescription supplies its display
        // text for slot {1}. The template is picked by the notice type number.
        var description = string.Format(NoticeHelper.NoticeTypeMessages[noticeType], request.WorkItemId, ((WorkItemStatus)request.NewStatus).GetDescription());

        _ = await _noticeService
                .Create(noticeType, description, new List<string> { response.AssignedUserId }, cancellationToken);
    }
}
