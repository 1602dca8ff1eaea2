/*
 * Creates an organization from a command: a new entity is filled by mapping, added to the context,
 * saved, and returned as a model.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.Organizations;
using MediatR;

namespace SyraLix.Application.Organizations.Commands.OrganizationCreate;

public sealed class OrganizationCreateCommandHandler : IRequestHandler<OrganizationCreateCommand, OrganizationModel>
{
    private readonly IApplicationDbContext _context;

    public OrganizationCreateCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<OrganizationModel> Handle(OrganizationCreateCommand request, CancellationToken cancellationToken)
    {
        if (request == null)
        {
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));
        }

        // The command's fields are copied onto a fresh entity through the shared mapping
        // extensions.
        var entity = new Organization();
        request.Map(entity);

        await _context.Organizations.AddAsync(entity, cancellationToken).ConfigureAwait(false);
        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        // Mapping back happens after SaveChangesAsync so the returned model reflects the entity as
        // saved.
        return entity.MapToModel();
    }
}
