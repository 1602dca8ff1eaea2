/*
 * Loads one time sheet for editing, copies the command's values onto it, saves it and returns it
 * as a model. The record must match the requested id and still have the New status, and users in
 * the time-sheet-user role must also be its author. A missing record, a record past New and
 * another author's record all raise the same NotFoundException. Handle checks for null without
 * being async, so that error is thrown straight to the caller instead of being stored in the
 * returned task.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Shared;
using SyraLix.Shared.Models.TimeSheets;
using MediatR;
using Microsoft.EntityFrameworkCore;
using ApplicationTimeSheetStatus = SyraLix.Shared.Models.TimeSheetStatus;

namespace SyraLix.Application.TimeSheets.Commands.TimeSheetUpdate;

public sealed class TimeSheetUpdateCommandHandler : IRequestHandler<TimeSheetUpdateCommand, TimeSheetModel>
{
    private readonly IApplicationDbContext _context;
    private readonly ICurrentUserService _currentUserService;
    private readonly IDateTimeService _dateTimeService;

    public TimeSheetUpdateCommandHandler(
            IApplicationDbContext context,
            ICurrentUserService currentUserService,
            IDateTimeService dateTimeService)
    {
        _context = context;
        _currentUserService = currentUserService;
        _dateTimeService = dateTimeService;
    }

    public Task<TimeSheetModel> Handle(TimeSheetUpdateCommand request, CancellationToken cancellationToken)
    {
        if (request is null)
        {
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));
        }

        return HandleInternal(request, cancellationToken);
    }

    private async Task<TimeSheetModel> HandleInternal(TimeSheetUpdateCommand request, CancellationToken cancellationToken)
    {
        var query = _context.TimeSheets
            .Where(l => l.Id == request.Id && l.Status == (int)ApplicationTimeSheetStatus.New);

        // Users in this role can edit only their own entries, while other roles can edit any entry
        // that is still New.
        if (_currentUserService.IsInRole(UserConstants.RoleNameTimeSheetUser))
        {
            query = query.Where(l => l.AuthorId == _currentUserService.UserId);
        }

        // SingleOrDefaultAsync returns null when nothing matches, which is turned into
        // NotFoundException below, and throws if more than one row matches.
        var entity = await query
            .SingleOrDefaultAsync(cancellationToken).ConfigureAwait(false);

        if (entity is null)
        {
            throw new NotFoundException("TimeSheet", request.Id);
        }

        // Map writes the request's values onto the tracked entity and receives the date-time
        // service, so it must run before Update and SaveChangesAsync for the changes to be stored.
        request.Map(entity, _dateTimeService);

        _context.TimeSheets.Update(entity);

        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        return entity.MapToModel();
    }
}
