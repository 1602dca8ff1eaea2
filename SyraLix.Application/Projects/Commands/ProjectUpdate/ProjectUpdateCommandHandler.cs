/*
 * Updates an existing project from a MediatR command. A synchronous null check comes first, then
 * an async load by Id that throws NotFoundException when the project is absent. The command's
 * values are copied onto the entity through the Map extension, followed by an explicit Update and
 * a save. The saved entity is returned as a ProjectModel, and ProjectUpdateCommandValidator
 * expresses name uniqueness among the other projects.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.Projects;
using MediatR;

using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.Projects.Commands.ProjectUpdate;

public sealed class ProjectUpdateCommandHandler : IRequestHandler<ProjectUpdateCommand, ProjectModel>
{
    private readonly IApplicationDbContext _context;

    public ProjectUpdateCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public Task<ProjectModel> Handle(ProjectUpdateCommand request, CancellationToken cancellationToken)
    {
        if (request == null)
        {
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));
        }

        return HandleInternal(request, cancellationToken);
    }

    private async Task<ProjectModel> HandleInternal(ProjectUpdateCommand request, CancellationToken cancellationToken)
    {
        // SingleOrDefaultAsync throws if more than one project has the Id, so the update touches
        // only a uniquely identified row.
        Project? entity =
            await _context.Projects.Where(l => l.Id == request.Id)
                .SingleOrDefaultAsync(cancellationToken).ConfigureAwait(false);
        if (entity == null)
        {
            throw new NotFoundException(nameof(Project), request.Id);
        }

        request.Map(entity);

        // Update marks the whole entity as modified, so the save writes all its mapped columns,
        // not only those whose values changed.
        _context.Projects.Update(entity);

        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        return entity.MapToModel();
    }
}
