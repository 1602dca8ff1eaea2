/*
 * Converts Notice entities to shared models: a per-user expression that queries can project
 * through, and an in-memory mapping that includes every queue item.
 */
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.Notices;
using System.Linq.Expressions;

namespace SyraLix.Application.Common.Mappings
{
	public static class NoticeMappers
	{
		/// <summary>
		/// Each call builds a new expression capturing userId, so IsRead comes only from that
		/// recipient's queue item.
		/// </summary>
		public static Expression<Func<Notice, NoticeUserModel>> MapToRegistryModelExpr(string userId) => entity => new NoticeUserModel
		{
			Id = entity.Id,
			CreatedAt = entity.CreatedAt,
			Message = entity.Message,
			NoticeTypeId = entity.NoticeTypeId,
			IsRead = entity.NoticeQueueItems.SingleOrDefault(nq => nq.RecipientId == userId).IsRead
		};
		/// <summary>
		/// NoticeQueueItems and each item's Recipient must be loaded, since the recipient's email
		/// is read for every item.
		/// </summary>
		public static NoticeModel MapToModel(this Notice notice)
		{
			return new NoticeModel
			{
				Id = notice.Id,
				CreatedAt = notice.CreatedAt,
				Message = notice.Message,
				NoticeTypeId = notice.NoticeTypeId,
				NoticeQueueItems = notice.NoticeQueueItems.Select(nq => new NoticeQueueItemModel
				{
					IsRead = nq.IsRead,
					RecipientId = nq.RecipientId,
					RecipientEmail = nq.Recipient.Email,
				}).ToList()
			};
		}
		
	}
}
