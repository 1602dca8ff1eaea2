/*
 * Deletes an organization by id: the entity is loaded, removed from the context, the removal is
 * saved, and the deleted id is returned.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.Organizations;
using MediatR;

using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.Organizations.Commands.OrganizationDelete;

public sealed class OrganizationDeleteCommandHandler : IRequestHandler<OrganizationDeleteCommand, long>
{
    private readonly IApplicationDbContext _context;

    public OrganizationDeleteCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<long> Handle(OrganizationDeleteCommand request, CancellationToken cancellationToken)
    {
        if (request == null)
        {
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));
        }

        // A missing id raises NotFoundException naming the Organization type and the id;
        // SingleOrDefaultAsync would also throw if several rows matched.
        var entity = await _context.Organizations.SingleOrDefaultAsync(l => l.Id == request.Id, cancellationToken).ConfigureAwait(false)
            ?? throw new NotFoundException(nameof(Organization), request.Id);

        _context.Organizations.Remove(entity);
        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        // The id is read from the loaded entity, so it equals request.Id.
        return entity.Id;
    }
}
