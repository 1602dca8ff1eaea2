/*
 * Sets column rules for projects: a required, length-capped name, plus an optional logo, customer
 * and external task tracker settings, with URL and username lengths taken from ProjectModel. The
 * tracker password passes through a converter on its way to and from the database.
 */
using SyraLix.Domain.Core.Entities;
using SyraLix.Infrastructure.Persistence.Converters;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using SyraLix.Shared.Models.Projects;

namespace SyraLix.Infrastructure.Persistence.Configurations;

public sealed class ProjectConfiguration : IEntityTypeConfiguration<Project>
{
    public void Configure(EntityTypeBuilder<Project> builder)
    {
        builder.Property(t => t.Name)
            .HasMaxLength(ProjectModel.NameMaxLength)
            .IsRequired();
        
        builder.Property(t => t.LogoContent)
            .IsRequired(false);

        builder.Property(t => t.ExternalTaskTrackerId)
            .IsRequired(false);

        builder.Property(t => t.ExternalTaskTrackerApiUrl)
            .HasMaxLength(ProjectModel.ExternalTaskTrackerApiUrlMaxLength)
            .IsRequired(false);
        
        builder.Property(t => t.ExternalTaskTrackerApiUsername)
            .HasMaxLength(ProjectModel.ExternalTaskTrackerApiUsernameMaxLength)
            .IsRequired(false);

        // Stored in protected form, so queries that compare this column with a plain password will
        // not match; null passwords skip the converter and stay null.
        builder.Property(t => t.ExternalTaskTrackerApiPassword)
            .HasConversion<ProjectExternalTaskTrackerApiPasswordProtectionConverter>()
            .IsRequired(false);

        builder.Property(t => t.CustomerId)
            .IsRequired(false);
    }
}
