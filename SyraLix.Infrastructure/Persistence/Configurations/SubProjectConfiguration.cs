/*
 * Sets column rules for sub-projects: a required name capped by SubProjectModel's limit, an
 * optional budget with two decimals, and optional date-only columns for the start, the end, the
 * forecast act signing and the actual act signing.
 */
using SyraLix.Domain.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using SyraLix.Shared.Models.SubProjects;

namespace SyraLix.Infrastructure.Persistence.Configurations;

public sealed class SubProjectConfiguration : IEntityTypeConfiguration<SubProject>
{
    public void Configure(EntityTypeBuilder<SubProject> builder)
    {
        builder.Property(t => t.Name)
            .HasMaxLength(SubProjectModel.NameMaxLength)
            .IsRequired();

        builder.Property(t => t.StartDate)
            .HasColumnType("date")
            .IsRequired(false);
        
        builder.Property(t => t.EndDate)
            .HasColumnType("date")
            .IsRequired(false);
        
        builder.Property(t => t.Budget)
            .HasPrecision(18, 2)
            .IsRequired(false);
        
        // Forecast and actual signing dates are separate columns, so both can be stored at once.
        builder.Property(t => t.ActSigningForecastDate)
            .HasColumnType("date")
            .IsRequired(false);
        
        builder.Property(t => t.ActSigningDate)
            .HasColumnType("date")
            .IsRequired(false);
    }
}
