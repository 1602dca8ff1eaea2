/*
 * Creates a notice with a numeric type and message for the listed users, returning its model.
 */
using SyraLix.Shared.Models.Notices;

namespace SyraLix.Application.Common.Interfaces;

public interface INoticeService
{
	Task<NoticeModel> Create(
		int noticeTypeId,
		string noticeMessage,
		IReadOnlyList<string> userIds,
		CancellationToken cancellationToken);
}
