/*
 * Sets a status on a batch of timesheets and returns the ids that were changed.
 */
using Microsoft.EntityFrameworkCore;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared;
using SyraLix.Shared.Models;

namespace SyraLix.Application.TimeSheets.Helpers;

/// <summary>
/// Смена статуса таймшитов утверждающим: только таймшиты его проектов, у администраторов — любые.
/// </summary>
public static class TimeSheetStatusHelper
{
    public static async Task<List<long>> SetStatusAsync(IApplicationDbContext context, ICurrentUserService currentUserService,
        IEnumerable<long> ids, TimeSheetStatus status, CancellationToken cancellationToken)
    {
        // The ids are copied into a list so the Contains filter can be translated into the
        // database query.
        var idList = ids.ToList();
        var query = context.TimeSheets.Where(ts => idList.Contains(ts.Id));
        // Users with neither administrator role reach only timesheets of projects whose ApproverId
        // is their own id.
        if (!currentUserService.IsInRole(UserConstants.RoleNameAdmin) && !currentUserService.IsInRole(UserConstants.RoleNameTimeSheetAdmin))
        {
            query = query.Where(ts => ts.Project.ApproverId == currentUserService.UserId);
        }

        var timeSheets = await query.ToListAsync(cancellationToken).ConfigureAwait(false);
        // The new status is written whatever the current status is, and all changes go out in one
        // save.
        timeSheets.ForEach(ts => ts.Status = (int)status);
        await context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        return timeSheets.Select(ts => ts.Id).ToList();
    }
}
