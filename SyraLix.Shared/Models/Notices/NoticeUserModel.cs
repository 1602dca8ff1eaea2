/*
 * Adds the creation time, type id and read flag to the message text. NoticesOdataController serves
 * this model for the signed-in user.
 */
namespace SyraLix.Shared.Models.Notices;

/// <summary>
/// Уведомление глазами получателя.
/// </summary>
public class NoticeUserModel : BaseModel
{
    public DateTime CreatedAt { get; set; }

    public string Message { get; set; } = null!;

    public int NoticeTypeId { get; set; }

    public bool IsRead { get; set; }
}
