/*
 * Delivery of one notice to one user, tracking whether and when that user read it.
 */
namespace SyraLix.Domain.Core.Entities;

public class NoticeQueueItem
{
    public long Id { get; set; }

    public long NoticeId { get; set; }

    public Notice Notice { get; set; } = null!;

    public string RecipientId { get; set; } = null!;

    public ApplicationUser Recipient { get; set; } = null!;

    /// <summary>
    /// IsRead and ReadAt are separate fields, and nothing here keeps them in step.
    /// </summary>
    public bool IsRead { get; set; }

    public DateTime? ReadAt { get; set; }
}
