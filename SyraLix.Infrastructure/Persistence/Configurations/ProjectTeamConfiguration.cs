/*
 * Requires a project team name capped by ProjectTeamModel's limit, leaves the description
 * optional, and makes IsDefault a required flag, so every team is stored as either default or not.
 */
using SyraLix.Domain.Core.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using SyraLix.Shared.Models.ProjectTeams;

namespace SyraLix.Infrastructure.Persistence.Configurations;

public sealed class ProjectTeamConfiguration : IEntityTypeConfiguration<ProjectTeam>
{
    public void Configure(EntityTypeBuilder<ProjectTeam> builder)
    {
        builder.Property(t => t.Name)
            .HasMaxLength(ProjectTeamModel.NameMaxLength)
            .IsRequired();
        
        builder.Property(t => t.Description)
            .IsRequired(false);
        
        builder.Property(t => t.IsDefault)
            .IsRequired();
    }
}
