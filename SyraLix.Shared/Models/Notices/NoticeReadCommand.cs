namespace SyraLix.Shared.Models.Notices;

/// <summary>
/// Отметить уведомления получателя прочитанными.
/// </summary>
public sealed class NoticeReadCommand : IRequest<List<long>>
{
    /// <summary>
    /// Defaults to an empty list rather than null.
    /// </summary>
    public List<long> NoticeIds { get; set; } = [];

    public string RecipientId { get; set; } = null!;
}
