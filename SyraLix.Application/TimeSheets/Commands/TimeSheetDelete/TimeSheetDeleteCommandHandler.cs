/*
 * Deletes one timesheet that is still in the Created status and returns its id. The lookup is
 * narrowed by role before the single database query runs.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.TimeSheets;

namespace SyraLix.Application.TimeSheets.Commands.TimeSheetDelete;

/// <summary>
/// Удаляет неутвержденный таймшит; пользователь — только свой (как при изменении).
/// </summary>
public sealed class TimeSheetDeleteCommandHandler(IApplicationDbContext context, ICurrentUserService currentUserService)
    : IRequestHandler<TimeSheetDeleteCommand, long>
{
    public async Task<long> Handle(TimeSheetDeleteCommand request, CancellationToken cancellationToken)
    {
        if (request is null)
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));

        var query = context.TimeSheets.Where(ts => ts.Id == request.Id && ts.Status == (int)TimeSheetStatus.Created);
        // Users in the timesheet-user role can delete only their own timesheets; callers without
        // that role are not filtered by author.
        if (currentUserService.IsInRole(UserConstants.RoleNameTimeSheetUser))
        {
            query = query.Where(ts => ts.AuthorId == currentUserService.UserId);
        }

        // An approved timesheet, another author's timesheet for a restricted user, and an unknown
        // id all end in the same NotFoundException.
        var entity = await query.SingleOrDefaultAsync(cancellationToken).ConfigureAwait(false)
            ?? throw new NotFoundException("TimeSheet", request.Id);

        context.TimeSheets.Remove(entity);
        await context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        return entity.Id;
    }
}
