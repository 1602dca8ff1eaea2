/*
 * Approves timesheets by delegating to TimeSheetStatusHelper.SetStatusAsync with
 * TimeSheetStatus.Approved; the helper limits the ids to those the current user may approve.
 */
using MediatR;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.TimeSheets.Helpers;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.TimeSheets;

namespace SyraLix.Application.TimeSheets.Commands.TimeSheetApprove;

/// <summary>
/// Утверждает таймшиты проектов, которые утверждает текущий пользователь (администраторы — любые).
/// </summary>
public sealed class TimeSheetApproveCommandHandler(IApplicationDbContext context, ICurrentUserService currentUserService) : IRequestHandler<TimeSheetApproveCommand, List<long>>
{
    public Task<List<long>> Handle(TimeSheetApproveCommand request, CancellationToken cancellationToken)
    {
        if (request is null)
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));

        // The returned list holds only the ids that were found and permitted, so it can be shorter
        // than request.Ids.
        return TimeSheetStatusHelper.SetStatusAsync(context, currentUserService, request.Ids, TimeSheetStatus.Approved, cancellationToken);
    }
}
