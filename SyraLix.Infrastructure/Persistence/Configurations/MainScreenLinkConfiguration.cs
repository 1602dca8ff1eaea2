/*
 * Sets required columns for main-screen links: a title of up to 100 characters, a URL of up to
 * 1024, the image content and an Order value.
 */
using SyraLix.Domain.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace SyraLix.Infrastructure.Persistence.Configurations;

public sealed class MainScreenLinkConfiguration : IEntityTypeConfiguration<MainScreenLink>
{
    public void Configure(EntityTypeBuilder<MainScreenLink> builder)
    {
        builder.Property(t => t.Title)
            .HasMaxLength(100)
            .IsRequired();
        
        builder.Property(t => t.LinkUrl)
            .HasMaxLength(1024)
            .IsRequired();

        builder.Property(t => t.ImageContent)
            .IsRequired();

        builder.Property(t => t.Order)
            .IsRequired();
    }
}
