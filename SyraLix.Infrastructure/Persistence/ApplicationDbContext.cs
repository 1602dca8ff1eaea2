/*
 * Maps the application's domain tables into one EF Core context that also holds ASP.NET Core
 * Identity's tables and the Data Protection key store. OnModelCreating builds the model in three
 * passes: every IEntityTypeConfiguration in this assembly (the configuration classes below), then
 * Identity's base mapping, then explicit relationships for time sheets, user roles and project
 * teams. Where two passes set the same thing, the later call wins, so the explicit relationships
 * have the last word.
 */
using System.Reflection;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Domain.Core.Entities;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.AspNetCore.DataProtection.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Infrastructure.Persistence;

/// <summary>
/// Replaces Identity's default user-role join with ApplicationUserRole, so each role assignment row
/// carries User and Role navigations, which OnModelCreating wires up; user and role keys are
/// strings.
/// </summary>
public class ApplicationDbContext : IdentityDbContext<ApplicationUser, ApplicationRole, string, IdentityUserClaim<string>, ApplicationUserRole, IdentityUserLogin<string>, IdentityRoleClaim<string>, IdentityUserToken<string>>, IApplicationDbContext, IDataProtectionKeyContext
{
    public ApplicationDbContext(DbContextOptions options)
        : base(options)
    {
    }

    #region Projects
    
    public DbSet<Project> Projects { get; set; } = default!;
    
    public DbSet<SubProject> SubProjects { get; set; } = default!;
    
    public DbSet<SubProjectCapacity> SubProjectCapacities { get; set; } = default!;
    
    #endregion

    #region TimeSheets

    public DbSet<TimeSheet> TimeSheets  { get; set; } = default!;
    
    public DbSet<TimeSheetActivity> TimeSheetActivities { get; set; } = default!;
    
    public DbSet<TimeSheetLog> TimeSheetLogs { get; set; } = default!;
    
    #endregion

    public DbSet<MainScreenLink> MainScreenLinks { get; set; } = default!;
    
    public DbSet<Organization> Organizations { get; set; } = default!;
    
    #region Cash flow
    
    public DbSet<CashFlowActivity> CashFlowActivities { get; set; } = default!;
    
    public DbSet<CashFlowItem> CashFlowItems { get; set; } = default!;

    #endregion

    #region Notifications
    
    public DbSet<Notice> Notices { get; set; } = default!;
    
    public DbSet<NoticeQueueItem> NoticesQueueItems { get; set; } = default!;
    
    #endregion

    #region Tasks

    public DbSet<WorkItem> WorkItems { get; set; } = default!;
    
    public DbSet<WorkItemComment> WorkItemComments { get; set; } = default!;
    
    public DbSet<WorkItemsBoard> WorkItemsBoards { get; set; } = default!;
    
    public DbSet<WorkItemsBoardStatus> WorkItemsBoardStatuses { get; set; } = default!;
    
    public DbSet<WorkItemTag> WorkItemTags { get; set; } = default!;
    
    #endregion

    #region Project Teams

    public DbSet<ProjectTeam> ProjectTeams { get; set; } = default!;
    
    public DbSet<ProjectTeamUser> ProjectTeamUsers { get; set; } = default!;

    #endregion

    #region BusinessCalendar

    public DbSet<BusinessCalendarItem> BusinessCalendarItems { get; set; } = default!;
    
    #endregion


    /// <summary>
    /// Backing set required by IDataProtectionKeyContext, so Data Protection can keep its key ring
    /// in this database.
    /// </summary>
    public DbSet<DataProtectionKey> DataProtectionKeys { get; set; } = default!;


    protected override void OnModelCreating(ModelBuilder builder)
    {
        // Runs before base.OnModelCreating, so Identity's own mapping is applied afterwards and
        // wins for any Identity property that both configure.
        builder.ApplyConfigurationsFromAssembly(Assembly.GetExecutingAssembly());
        
        base.OnModelCreating(builder);
        
        // Restrict stops deletes from cascading into time sheets: removing a sub-project, project,
        // author or activity that still has time sheets fails at save instead of deleting them.
        builder.Entity<TimeSheet>()
            .HasOne<SubProject>(u => u.SubProject)
            .WithMany(ts => ts.TimeSheets)
            .HasForeignKey(ts => ts.SubProjectId)
            .OnDelete(DeleteBehavior.Restrict);
            
        builder.Entity<TimeSheet>()
            .HasOne<Project>(u => u.Project)
            .WithMany(ts => ts.TimeSheets)
            .HasForeignKey(ts => ts.ProjectId)
            .OnDelete(DeleteBehavior.Restrict);
            
        builder.Entity<TimeSheet>()
            .HasOne<ApplicationUser>(u => u.Author)
            .WithMany(ts => ts.TimeSheets)
            .HasForeignKey(ts => ts.AuthorId)
            .OnDelete(DeleteBehavior.Restrict);
            
        builder.Entity<TimeSheet>()
            .HasOne<TimeSheetActivity>(u => u.Activity)
            .WithMany(ts => ts.TimeSheets)
            .HasForeignKey(ts => ts.ActivityId)
            .OnDelete(DeleteBehavior.Restrict);
            
        // Time sheet logs get the same protection for their author.
        builder.Entity<TimeSheetLog>()
            .HasOne<ApplicationUser>(u => u.Author)
            .WithMany(ts => ts.TimeSheetLogs)
            .HasForeignKey(ts => ts.AuthorId)
            .OnDelete(DeleteBehavior.Restrict);
        
        // This block and the next are the two ends of the ApplicationUserRole join; IsRequired
        // makes UserId and RoleId mandatory, so every role assignment names both a user and a
        // role.
        builder.Entity<ApplicationUser>()
            .HasMany(u => u.UserRoles)
            .WithOne(u => u.User)
            .HasForeignKey(u => u.UserId)
            .IsRequired();
        
        builder.Entity<ApplicationRole>(
            b =>
            {
                b.HasMany(e => e.UserRoles)
                    .WithOne(e => e.Role)
                    .HasForeignKey(ur => ur.RoleId)
                    .IsRequired();
            });

        // Project teams and users are many-to-many through ProjectTeamUser rows holding UserId and
        // ProjectTeamId; the first lambda wires the user side and the second the team side, so
        // TeamUsers, ProjectTeams and each side's ProjectTeamUsers collection all read the same
        // rows.
        builder.Entity<ProjectTeam>()
            .HasMany(pt => pt.TeamUsers)
            .WithMany(u => u.ProjectTeams)
            .UsingEntity<ProjectTeamUser>(l =>
            {
                return l.HasOne(e => e.User)
                    .WithMany(e => e.ProjectTeamUsers)
                    .HasForeignKey(e => e.UserId);
            }, r =>
            {
                return r.HasOne(e => e.ProjectTeam)
                    .WithMany(e => e.ProjectTeamUsers)
                    .HasForeignKey(e => e.ProjectTeamId);
            });
    }
}
