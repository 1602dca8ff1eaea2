/*
 * Deletes one sub-project by id. Handle rejects a null command, and HandleInternal loads the
 * matching row, throws NotFoundException if no row matches, removes the row, saves, and returns
 * the requested id.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.SubProjects;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.SubProjects.Commands.SubProjectDelete;

public sealed class SubProjectDeleteCommandHandler : IRequestHandler<SubProjectDeleteCommand, long>
{
    private readonly IApplicationDbContext _context;

    public SubProjectDeleteCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public Task<long> Handle(SubProjectDeleteCommand request, CancellationToken cancellationToken)
    {
        // The throw expression runs in a non-async method, so a null command throws at the call
        // itself rather than as a faulted task.
        return request == null
            ? throw new InvalidArgumentException("Объект не может быть null", nameof(request))
            : HandleInternal(request, cancellationToken);
    }

    private async Task<long> HandleInternal(SubProjectDeleteCommand request, CancellationToken cancellationToken)
    {
        // SingleOrDefaultAsync gives null when no row matches, which is handled below, and throws
        // if more than one row has the id.
        var entity = await _context.SubProjects
            .Where(l => l.Id == request.Id)
            .SingleOrDefaultAsync(cancellationToken)
            .ConfigureAwait(false);

        if (entity == null)
        {
            throw new NotFoundException(nameof(SubProject), request.Id);
        }

        _context.SubProjects.Remove(entity);

        // Remove only marks the entity as deleted, and the row leaves the database only when
        // SaveChangesAsync runs.
        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        // The returned id comes from the request, and it equals the deleted entity's Id because
        // the query matched on it.
        return request.Id;
    }
}
