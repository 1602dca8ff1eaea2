/*
 * Handles the command that deletes one time sheet activity by Id. Handle rejects a null request,
 * then HandleInternal loads the matching row, throws NotFoundException when none exists, removes
 * it and saves. On success it returns the Id it was given.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.Activities;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.Activities.Commands.ActivityDelete
{
    public sealed class ActivityDeleteCommandHandler : IRequestHandler<ActivityDeleteCommand, long>
    {
        private readonly IApplicationDbContext _context;
        public ActivityDeleteCommandHandler(IApplicationDbContext context) { _context = context; }

        public Task<long> Handle(ActivityDeleteCommand request, CancellationToken cancellationToken)
        {
            // The null check sits outside the async method, so the exception is thrown when Handle
            // is called rather than stored in the returned task.
            if (request == null) { throw new InvalidArgumentException("Объект не может быть null", nameof(request)); }
            return HandleInternal(request, cancellationToken);
        }

        private async Task<long> HandleInternal(ActivityDeleteCommand request, CancellationToken cancellationToken)
        {
            // SingleOrDefaultAsync gives null when no row has this Id, and throws if more than one
            // does.
            var entity = await _context.TimeSheetActivities.Where(l => l.Id == request.Id).SingleOrDefaultAsync(cancellationToken).ConfigureAwait(false);
            if (entity == null) { throw new NotFoundException(nameof(Domain.Core.Entities.TimeSheetActivity), request.Id); }
            _context.TimeSheetActivities.Remove(entity);
            await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
            return request.Id;
        }
    }
}
