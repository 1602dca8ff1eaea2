/*
 * Creates a timesheet for the current user from a command and returns it as a model after saving.
 */
using MediatR;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.TimeSheets;

namespace SyraLix.Application.TimeSheets.Commands.TimeSheetCreate;

/// <summary>
/// Новый таймшит текущего пользователя в статусе "Создан".
/// </summary>
public sealed class TimeSheetCreateCommandHandler(IApplicationDbContext context, ICurrentUserService currentUserService, IDateTimeService dateTimeService)
    : IRequestHandler<TimeSheetCreateCommand, TimeSheetModel>
{
    public async Task<TimeSheetModel> Handle(TimeSheetCreateCommand request, CancellationToken cancellationToken)
    {
        if (request is null)
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));

        // Author, creation time and the initial Created status are set here on the server; the
        // command's own fields are mapped onto the entity afterwards.
        var entity = new TimeSheet
        {
            AuthorId = currentUserService.UserId!,
            CreatedDate = dateTimeService.Now.DateTime,
            Status = (int)TimeSheetStatus.Created
        };
        request.Map(entity);

        await context.TimeSheets.AddAsync(entity, cancellationToken).ConfigureAwait(false);
        // After saving, the entity is mapped back so the returned model reflects the stored
        // timesheet.
        await context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        return entity.MapToModel();
    }
}
