/*
 * Sets column rules for cash-flow items: a required name, amount, payment date, priority and
 * status, optional project and sub-project links, and an index on the payment date.
 */
using SyraLix.Application.Common.Extensions;
using SyraLix.Domain.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace SyraLix.Infrastructure.Persistence.Configurations;

public sealed class CashFlowItemConfiguration : IEntityTypeConfiguration<CashFlowItem>
{
    public void Configure(EntityTypeBuilder<CashFlowItem> builder)
    {
        builder.Property(t => t.Name)
            .HasMaxLength(DataSchema.NameMaximumLength)
            .IsRequired();
        
        // Scale 2 keeps two decimal places, so an amount of 1234.567 loses its third decimal when
        // stored.
        builder.Property(t => t.Amount)
            .HasPrecision(18, 2)
            .IsRequired();
        
        // A date column keeps no time of day.
        builder.Property(t => t.PaymentDate)
            .HasColumnType("date")
            .IsRequired();
        
        builder.Property(t => t.Priority)
            .IsRequired();
        
        builder.Property(t => t.Status)
            .IsRequired();
        
        builder.Property(t => t.ProjectId)
            .IsRequired(false);
        
        builder.Property(t => t.SubProjectId)
            .IsRequired(false);
        
        // Serves filtering and sorting by payment date.
        builder.HasIndex(x => x.PaymentDate);
        
    }
}
