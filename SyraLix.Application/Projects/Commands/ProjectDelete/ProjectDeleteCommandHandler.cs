/*
 * Deletes a project by Id through MediatR. A synchronous null check comes first, then an async
 * lookup that throws NotFoundException when no project has the Id. The project is then removed
 * from the context and the change is saved. The result is the requested Id, not data read back
 * from the store. The companion validator refuses deletion while timesheets still reference the
 * project.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.Projects;
using MediatR;

using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.Projects.Commands.ProjectDelete;

public sealed class ProjectDeleteCommandHandler : IRequestHandler<ProjectDeleteCommand, long>
{
    private readonly IApplicationDbContext _context;

    public ProjectDeleteCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public Task<long> Handle(ProjectDeleteCommand request, CancellationToken cancellationToken)
    {
        if (request == null)
        {
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));
        }

        return HandleInternal(request, cancellationToken);
    }

    private async Task<long> HandleInternal(ProjectDeleteCommand request, CancellationToken cancellationToken)
    {
        // SingleOrDefaultAsync throws when several rows share the Id, so only a uniquely
        // identified project is removed.
        Project? entity =
            await _context.Projects.Where(l => l.Id == request.Id)
                .SingleOrDefaultAsync(cancellationToken).ConfigureAwait(false);
        if (entity == null)
        {
            throw new NotFoundException(nameof(Project), request.Id);
        }

        _context.Projects.Remove(entity);

        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        // The Id comes from the request; it equals the removed entity's key because the lookup
        // matched on it.
        return request.Id;
    }
}
