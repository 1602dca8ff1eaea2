/*
 * Delivery of one notice to one recipient, with a read flag and an optional email.
 */
namespace SyraLix.Shared.Models.Notices;

public class NoticeQueueItemModel
{
    public bool IsRead { get; set; }

    public string RecipientId { get; set; } = null!;

    public string? RecipientEmail { get; set; }
}
