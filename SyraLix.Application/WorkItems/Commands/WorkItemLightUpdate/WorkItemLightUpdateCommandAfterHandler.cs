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
    
    public async System.Threading.Tasks.Task Process(WorkItemLightUpdateCommand request, WorkItemModel response, System.Threading.CancellationToken cancellationToken)
    {
        var noticeMessage = string.Format(
            NoticeHelper.NoticeTypeMessages[101],
            request.Id);

        await _noticeService.Create(101, noticeMessage, new System.Collections.Generic.List<string> { response.AssignedUserId }, cancellationToken);
    }
}
