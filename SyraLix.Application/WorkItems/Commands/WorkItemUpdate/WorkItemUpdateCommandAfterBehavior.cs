/*
 * Sends a WorkItemUpdate notice after a full update has been handled. Unlike the light-update
 * post-processor, it sends the notice to the AssignedUserId given in the command, which the
 * validator requires to be non-empty; it never reads the saved model.
 */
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

    public async Task Process(WorkItemUpdateCommand request, WorkItemModel response, CancellationToken cancellationToken)
    {
        var noticeMessage = string.Format(
            NoticeHelper.NoticeTypeMessages[(int)NoticeType.WorkItemUpdate],
            request.Id);

        // string.Format puts the item id from the command into the message text.
        await _noticeService.Create((int)NoticeType.WorkItemUpdate, noticeMessage, new List<string> { request.AssignedUserId }, cancellationToken);
    }
}
