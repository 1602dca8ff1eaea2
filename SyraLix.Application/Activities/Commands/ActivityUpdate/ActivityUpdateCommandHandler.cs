/*
 * Updates an existing time sheet activity from the command and returns the saved state as a model.
 * Handle rejects a null request, and HandleInternal loads the row by Id or throws
 * NotFoundException. It then copies the command's fields onto the entity through ActivityMappers,
 * saves, and maps the entity back.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Shared.Models.Activities;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.Activities.Commands.ActivityUpdate
{
    public sealed class ActivityUpdateCommandHandler : IRequestHandler<ActivityUpdateCommand, ActivityModel>
    {
        private readonly IApplicationDbContext _context;
        public ActivityUpdateCommandHandler(IApplicationDbContext context) { _context = context; }

        public Task<ActivityModel> Handle(ActivityUpdateCommand request, CancellationToken cancellationToken)
        {
            if (request == null) { throw new InvalidArgumentException("Объект не может быть null", nameof(request)); }
            return HandleInternal(request, cancellationToken);
        }

        private async Task<ActivityModel> HandleInternal(ActivityUpdateCommand request, CancellationToken cancellationToken)
        {
            var entity = await _context.TimeSheetActivities.Where(l => l.Id == request.Id).SingleOrDefaultAsync(cancellationToken).ConfigureAwait(false);
            if (entity == null) { throw new NotFoundException(nameof(Domain.Core.Entities.TimeSheetActivity), request.Id); }
            // The mapper writes into the tracked entity, so the later save persists whatever
            // fields it copies.
            ActivityMappers.Map(request, entity);
            _context.TimeSheetActivities.Update(entity);
            await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
            // The result is built from the entity after the save, not from the command.
            return ActivityMappers.MapToModel(entity);
        }
    }
}
