/*
 * Sets column rules for sub-project capacities: required hours per day and hourly price, and an
 * optional date-only start and end.
 */
using SyraLix.Domain.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace SyraLix.Infrastructure.Persistence.Configurations;

public sealed class SubProjectCapacityConfiguration : IEntityTypeConfiguration<SubProjectCapacity>
{
    public void Configure(EntityTypeBuilder<SubProjectCapacity> builder)
    {
        // Precision 2, scale 1 allows at most 9.9: 7.5 fits, 10 does not.
        builder.Property(t => t.HoursPerDay)
            .HasPrecision(2, 1)
            .IsRequired();
        
        builder.Property(t => t.PricePerHour)
            .HasPrecision(18, 2)
            .IsRequired();

        builder.Property(t => t.StartDate)
            .HasColumnType("date")
            .IsRequired(false);
        
        builder.Property(t => t.EndDate)
            .HasColumnType("date")
            .IsRequired(false);
    }
}
