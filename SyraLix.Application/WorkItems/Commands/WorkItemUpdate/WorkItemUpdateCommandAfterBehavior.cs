using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.Notices;
using SyraLix.Shared.Models.WorkItems;

namespace SyraLix.Application.WorkItems.Commands.WorkItemUpdate;

/// <summary>
/// Пост-обработчик для WorkItemUpdateCommand.
/// Отправляет уведомление о назначении элемента пользователю из команды.
/// </summary>
public class WorkItemUpdateCommandAfterBehavior : MediatR.Pipeline.IRequestPostProcessor<WorkItemUpdateCommand, WorkItemModel>
{
    private readonly INoticeService _noticeService;

    public WorkItemUpdateCommandAfterBehavior(INoticeService noticeService)
    {
        _noticeService = noticeService;
    }

    public async System.Threading.Tasks.Task Process(WorkItemUpdateCommand request, WorkItemModel response, System.Threading.CancellationToken cancellationToken)
    {
        var noticeMessage = string.Format(
            NoticeHelper.NoticeTypeMessages[101],
            request.Id);

        await _noticeService.Create(101, noticeMessage, new System.Collections.Generic.List<string> { request.AssignedUserId }, cancellationToken);
    }
}
