/*
 * Creates a copy of an existing timesheet dated one day later. The source is read without
 * tracking, its fields are copied into a new entity, and the copy is saved and returned as a
 * model.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.TimeSheets;

namespace SyraLix.Application.TimeSheets.Commands.TimeSheetCopy;

/// <summary>
/// Копия таймшита на следующий день: новый таймшит текущего пользователя с теми же полями в статусе "Создан".
/// </summary>
public sealed class TimeSheetCopyCommandHandler(IApplicationDbContext context, ICurrentUserService currentUserService, IDateTimeService dateTimeService)
    : IRequestHandler<TimeSheetCopyCommand, TimeSheetModel>
{
    public async Task<TimeSheetModel> Handle(TimeSheetCopyCommand request, CancellationToken cancellationToken)
    {
        if (request is null)
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));

        // AsNoTracking keeps the source out of the change tracker, so SaveChangesAsync inserts
        // only the new copy; an unknown id throws NotFoundException.
        var source = await context.TimeSheets.AsNoTracking().SingleOrDefaultAsync(ts => ts.Id == request.Id, cancellationToken).ConfigureAwait(false)
            ?? throw new NotFoundException(nameof(TimeSheet), request.Id);

        // The author becomes the current user rather than the source's author, and the creation
        // time and Created status are reset; every other field, including the external task link,
        // is carried over.
        var copy = new TimeSheet
        {
            AuthorId = currentUserService.UserId!,
            CreatedDate = dateTimeService.Now.DateTime,
            Status = (int)TimeSheetStatus.Created,
            TimeSheetDate = source.TimeSheetDate.AddDays(1),
            ProjectId = source.ProjectId,
            SubProjectId = source.SubProjectId,
            ActivityId = source.ActivityId,
            Description = source.Description,
            Hours = source.Hours,
            ExternalTaskId = source.ExternalTaskId,
            ExternalTaskUrl = source.ExternalTaskUrl
        };

        await context.TimeSheets.AddAsync(copy, cancellationToken).ConfigureAwait(false);
        await context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        return copy.MapToModel();
    }
}
