/*
 * Creates a project from a MediatR command. After a synchronous null check, a new Project is
 * filled from the command through the Map extension, added to the context and saved. The saved
 * entity is then returned as a ProjectModel. Rules for the name and approver are expressed
 * separately in ProjectCreateCommandValidator.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.Projects;
using MediatR;

namespace SyraLix.Application.Projects.Commands.ProjectCreate;

public sealed class ProjectCreateCommandHandler : IRequestHandler<ProjectCreateCommand, ProjectModel>
{
    private readonly IApplicationDbContext _context;

    public ProjectCreateCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public Task<ProjectModel> Handle(ProjectCreateCommand request, CancellationToken cancellationToken)
    {
        if (request == null)
        {
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));
        }

        return HandleInternal(request, cancellationToken);
    }

    private async Task<ProjectModel> HandleInternal(ProjectCreateCommand request, CancellationToken cancellationToken)
    {
        Project entity = new Project();

        request.Map(entity);

        await _context.Projects.AddAsync(entity, cancellationToken).ConfigureAwait(false);

        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        // Mapping comes after the save, so any key or value the store assigns during the insert is
        // already on entity and appears in the returned model.
        return entity.MapToModel();
    }
}
