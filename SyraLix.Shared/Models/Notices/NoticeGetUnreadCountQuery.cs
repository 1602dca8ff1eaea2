/*
 * Request carrying only a user ID, with an int as its declared result.
 */
namespace SyraLix.Shared.Models.Notices;

public sealed class NoticeGetUnreadCountQuery : IRequest<int>
{
    public string UserId { get; init; }
}
