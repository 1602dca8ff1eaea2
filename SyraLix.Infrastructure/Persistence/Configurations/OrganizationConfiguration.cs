/*
 * Requires an organization name no longer than the limit OrganizationModel defines, so the
 * database and the model share one number, and leaves the description nullable.
 */
using SyraLix.Domain.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using SyraLix.Shared.Models.Organizations;

namespace SyraLix.Infrastructure.Persistence.Configurations;

public sealed class OrganizationConfiguration : IEntityTypeConfiguration<Organization>
{
    public void Configure(EntityTypeBuilder<Organization> builder)
    {
        builder.Property(t => t.Name)
            .HasMaxLength(OrganizationModel.NameMaxLength)
            .IsRequired();
        
        builder.Property(t => t.Description)
            .IsRequired(false);
    }
}
