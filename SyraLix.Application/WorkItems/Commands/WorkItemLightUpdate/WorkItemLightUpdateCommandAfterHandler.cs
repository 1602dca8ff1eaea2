/*
 * After a light update has been handled, sends a WorkItemUpdate notice with the item's id. The
 * recipient is the user the saved item is assigned to, which is read from the model the handler
 * returned and not from the command.
 */
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.Notices;
using SyraLix.Shared.Models.WorkItems;

namespace SyraLix.Application.WorkItems.Commands.WorkItemLightUpdate;

public class WorkItemLightUpdateCommandAfterHandler : MediatR.Pipeline.IRequestPostProcessor<WorkItemLightUpdateCommand, WorkItemModel>
{
    private readonly INoticeService _noticeService;
    
    public WorkItemLightUpdateCommandAfterHandler(INoticeService noticeService)
    {
        _noticeService = noticeService;
    }
    
    public async Task Process(WorkItemLightUpdateCommand request, WorkItemModel response, CancellationToken cancellationToken)
    {
        var noticeMessage = string.Format(
            NoticeHelper.NoticeTypeMessages[(int)NoticeType.WorkItemUpdate],
            request.Id);

        // The list holds a single recipient, and the notice is created only after the handler has
        // produced a response.
        await _noticeService.Create((int)NoticeType.WorkItemUpdate, noticeMessage, new List<string> { response.AssignedUserId }, cancellationToken);
    }
}
