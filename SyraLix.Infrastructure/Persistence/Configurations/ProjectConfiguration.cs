using SyraLix.Domain.Core.Entities;
using SyraLix.Infrastructure.Persistence.Converters;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace SyraLix.Infrastructure.Persistence.Configurations;

public sealed class ProjectConfiguration : IEntityTypeConfiguration<Project>
{
    public void Configure(EntityTypeBuilder<Project> builder)
    {
        builder.Property(t => t.Name)
            .HasMaxLength(512)
            .IsRequired();
        
        builder.Property(t => t.LogoContent)
            .IsRequired(false);

        builder.Property(t => t.ExternalTaskTrackerId)
            .IsRequired(false);

        builder.Property(t => t.ExternalTaskTrackerApiUrl)
            .HasMaxLength(1024)
            .IsRequired(false);
        
        builder.Property(t => t.ExternalTaskTrackerApiUsername)
            .HasMaxLength(128)
            .IsRequired(false);

        builder.Property(t => t.ExternalTaskTrackerApiPassword)
            .HasConversion<ProjectExternalTaskTrackerApiPasswordProtectionConverter>()
            .IsRequired(false);

        builder.Property(t => t.CustomerId)
            .IsRequired(false);
    }
}
