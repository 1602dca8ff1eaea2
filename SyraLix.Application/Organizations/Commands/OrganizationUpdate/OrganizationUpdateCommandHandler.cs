/*
 * Handles the MediatR command that updates an existing organization. The public Handle only checks
 * the request for null, then passes it to an async helper. That helper loads the organization by
 * Id, copies the command's values onto it through the Map extension, saves, and returns the saved
 * entity mapped to an OrganizationModel. If no organization has the Id, NotFoundException is
 * thrown before anything is written.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.Organizations;
using MediatR;

using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.Organizations.Commands.OrganizationUpdate;

public sealed class OrganizationUpdateCommandHandler : IRequestHandler<OrganizationUpdateCommand, OrganizationModel>
{
    private readonly IApplicationDbContext _context;

    public OrganizationUpdateCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public Task<OrganizationModel> Handle(OrganizationUpdateCommand request, CancellationToken cancellationToken)
    {
        // The null check is outside the async method, so the exception is thrown as soon as Handle
        // is called instead of being stored in the returned task.
        if (request == null)
        {
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));
        }

        return HandleInternal(request, cancellationToken);
    }

    private async Task<OrganizationModel> HandleInternal(OrganizationUpdateCommand request,
        CancellationToken cancellationToken)
    {
        // SingleOrDefaultAsync throws if more than one row has the Id, so this lookup expects Id
        // to identify a single organization.
        Organization? entity =
            await _context.Organizations.Where(l => l.Id == request.Id)
                .SingleOrDefaultAsync(cancellationToken).ConfigureAwait(false);
        if (entity == null)
        {
            throw new NotFoundException(nameof(Organization), request.Id);
        }

        request.Map(entity);

        _context.Organizations.Update(entity);

        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        return entity.MapToModel();
    }
}
