/*
 * Caps the length of the user's Position column with the limit UserModel defines, so the database
 * and the model use one number.
 */
using SyraLix.Domain.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using SyraLix.Shared.Models.Users;

namespace SyraLix.Infrastructure.Persistence.Configurations;

public sealed class ApplicationUserConfiguration : IEntityTypeConfiguration<ApplicationUser>
{
    public void Configure(EntityTypeBuilder<ApplicationUser> builder)
    {
        builder.Property(t => t.Position)
            .HasMaxLength(UserModel.PositionMaxLength);
    }
}
