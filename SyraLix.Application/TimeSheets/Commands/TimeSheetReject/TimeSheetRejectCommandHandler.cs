/*
 * Rejects timesheets by setting them back to Created through TimeSheetStatusHelper.SetStatusAsync,
 * which applies the same approver rules as approval.
 */
using MediatR;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.TimeSheets.Helpers;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.TimeSheets;

namespace SyraLix.Application.TimeSheets.Commands.TimeSheetReject;

/// <summary>
/// Возвращает таймшиты в статус "Создан"; автору уходит уведомление (TimeSheetRejectCommandAfterBehavior).
/// </summary>
public sealed class TimeSheetRejectCommandHandler(IApplicationDbContext context, ICurrentUserService currentUserService) : IRequestHandler<TimeSheetRejectCommand, List<long>>
{
    public Task<List<long>> Handle(TimeSheetRejectCommand request, CancellationToken cancellationToken)
    {
        if (request is null)
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));

        // For non-administrators, ids outside the user's own projects are skipped without error;
        // only the changed ids are returned.
        return TimeSheetStatusHelper.SetStatusAsync(context, currentUserService, request.Ids, TimeSheetStatus.Created, cancellationToken);
    }
}
