/*
 * Deletes a work item by id and returns that same id. The entity is loaded first so that an
 * unknown id raises NotFoundException instead of silently saving nothing. Remove then marks it
 * deleted, and SaveChangesAsync issues the delete.
 */
using MediatR;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.WorkItems;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.WorkItems.Commands.WorkItemDelete;

public sealed class WorkItemDeleteCommandHandler : IRequestHandler<WorkItemDeleteCommand, long>
{
    private readonly IApplicationDbContext _context;

    public WorkItemDeleteCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public Task<long> Handle(WorkItemDeleteCommand request, CancellationToken cancellationToken)
    {
        if (request is null)
        {
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));
        }

        return HandleInternal(request, cancellationToken);
    }

    private async Task<long> HandleInternal(WorkItemDeleteCommand request, CancellationToken cancellationToken)
    {
        WorkItem? entity = await _context.WorkItems
                               .Where(l => l.Id == request.Id)
                               .SingleOrDefaultAsync(cancellationToken)
                               .ConfigureAwait(false) ??
                           throw new NotFoundException(nameof(Domain.Core.Entities.WorkItem), request.Id);

        _ = _context.WorkItems.Remove(entity);

        _ = await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        // Returns the request's id, which equals the removed entity's id because the query matched
        // on it.
        return request.Id;
    }
}
