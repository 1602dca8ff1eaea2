/*
 * Stores a calendar item's hours as a required decimal of at most 99.99 (precision 4, scale 2,
 * e.g. 8.25) and indexes items by year, then month.
 */
using SyraLix.Domain.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace SyraLix.Infrastructure.Persistence.Configurations;

public sealed class BusinessCalendarItemConfiguration : IEntityTypeConfiguration<BusinessCalendarItem>
{
    public void Configure(EntityTypeBuilder<BusinessCalendarItem> builder)
    {
        builder.Property(t => t.Hours)
            .HasPrecision(4, 2)
            .IsRequired();

        builder.HasIndex(b => new { b.Year, b.Month });
    }
}
