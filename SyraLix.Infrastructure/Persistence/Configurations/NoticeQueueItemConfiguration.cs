/*
 * Makes a queued notice's ReadAt nullable, so an unread item is stored with no read time.
 */
using SyraLix.Domain.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace SyraLix.Infrastructure.Persistence.Configurations;

public sealed class NoticeQueueItemConfiguration : IEntityTypeConfiguration<NoticeQueueItem>
{
    public void Configure(EntityTypeBuilder<NoticeQueueItem> builder)
    {
        builder.Property(t => t.ReadAt)
            .IsRequired(false);
    }
}
