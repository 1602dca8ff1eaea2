/*
 * One message with a creation time and a type number; each queue item delivers it to one
 * recipient.
 */
namespace SyraLix.Domain.Core.Entities;

public class Notice
{
    public long Id { get; set; }

    public DateTime CreatedAt { get; set; }

    public string Message { get; set; } = null!;

    public int NoticeTypeId { get; set; }

    public ICollection<NoticeQueueItem> NoticeQueueItems { get; set; } = new List<NoticeQueueItem>();
}
