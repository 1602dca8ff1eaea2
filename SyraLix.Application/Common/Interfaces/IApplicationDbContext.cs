/*
 * Abstracts the application's database as one typed set per persisted entity, plus a single save
 * call. Handlers and validators query and stage changes through these sets, and nothing is written
 * until SaveChangesAsync runs. The activity handler depends on this order: it adds the entity
 * first, then saves.
 */
using SyraLix.Domain.Core.Entities;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.Common.Interfaces;

public interface IApplicationDbContext
{
	DbSet<Project> Projects { get; set; }

	DbSet<SubProject> SubProjects { get; set; }

	DbSet<SubProjectCapacity> SubProjectCapacities { get; set; }

	DbSet<TimeSheet> TimeSheets { get; set; }

	DbSet<TimeSheetActivity> TimeSheetActivities { get; set; }

	DbSet<TimeSheetLog> TimeSheetLogs { get; set; }
	
	DbSet<MainScreenLink> MainScreenLinks { get; set; }

	DbSet<ApplicationUser> Users { get; set; }

	DbSet<ApplicationRole> Roles { get; set; }

	DbSet<Organization> Organizations { get; set; }

	DbSet<CashFlowActivity> CashFlowActivities { get; set; }

	DbSet<CashFlowItem> CashFlowItems { get; set; }

	DbSet<Notice> Notices { get; set; }

	DbSet<NoticeQueueItem> NoticesQueueItems { get; set; }

	DbSet<WorkItem> WorkItems { get; set; }

	DbSet<WorkItemComment> WorkItemComments { get; set; }

	DbSet<WorkItemsBoard> WorkItemsBoards { get; set; }

	DbSet<WorkItemsBoardStatus> WorkItemsBoardStatuses { get; set; }

	DbSet<WorkItemTag> WorkItemTags { get; set; }

	DbSet<ProjectTeam> ProjectTeams { get; set; }

	DbSet<ProjectTeamUser> ProjectTeamUsers { get; set; }

	DbSet<BusinessCalendarItem> BusinessCalendarItems { get; set; }

	/// <summary>
	/// Commits every change staged through the sets in one call; the returned int is the number of
	/// entries written.
	/// </summary>
	Task<int> SaveChangesAsync(CancellationToken cancellationToken);
}
