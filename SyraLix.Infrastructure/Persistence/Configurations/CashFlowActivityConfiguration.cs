/*
 * Sets column rules for cash-flow activities: a required name capped by the shared DataSchema
 * limit, an optional description, and required income and adjustment flags.
 */
using SyraLix.Application.Common.Extensions;
using SyraLix.Domain.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace SyraLix.Infrastructure.Persistence.Configurations;

public sealed class CashFlowActivityConfiguration : IEntityTypeConfiguration<CashFlowActivity>
{
    public void Configure(EntityTypeBuilder<CashFlowActivity> builder)
    {
        builder.Property(t => t.Name)
            .HasMaxLength(DataSchema.NameMaximumLength)
            .IsRequired();
        
        builder.Property(t => t.Description)
            .IsRequired(false);
        
        builder.Property(t => t.IsIncome)
            .IsRequired();
        
        // The database default of false applies when an insert supplies no value for IsAdjustment.
        builder.Property(t => t.IsAdjustment)
            .IsRequired()
            .HasDefaultValue(false);
    }
}
