/*
 * Requires a time-sheet activity name of at most 512 characters; the limit is a literal here, not
 * a shared constant.
 */
using SyraLix.Domain.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace SyraLix.Infrastructure.Persistence.Configurations;

public sealed class TimeSheetActivityConfiguration : IEntityTypeConfiguration<TimeSheetActivity>
{
    public void Configure(EntityTypeBuilder<TimeSheetActivity> builder)
    {
        builder.Property(t => t.Name)
            .HasMaxLength(512)
            .IsRequired();
    }
}
