/*
 * Stores a project's external task tracker settings from a MediatR command: the tracker id, API
 * url, username and password. It returns the updated project as a ProjectModel. After the
 * synchronous null check, the project is found by Id, the four fields are overwritten and the
 * context is saved. No Update call is made, so the write relies on change tracking of the loaded
 * entity.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.Projects;
using MediatR;

namespace SyraLix.Application.Projects.Commands.ProjectSetExternalTaskTrackerParameters;

public sealed class ProjectSetExternalTaskTrackerParametersCommandHandler
    : IRequestHandler<ProjectSetExternalTaskTrackerParametersCommand, ProjectModel>
{
    private readonly IApplicationDbContext _context;

    public ProjectSetExternalTaskTrackerParametersCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public Task<ProjectModel> Handle(ProjectSetExternalTaskTrackerParametersCommand request,
        CancellationToken cancellationToken)
    {
        if (request == null)
        {
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));
        }

        return HandleInternal(request, cancellationToken);
    }

    private async Task<ProjectModel> HandleInternal(ProjectSetExternalTaskTrackerParametersCommand request,
        CancellationToken cancellationToken)
    {
        // This lookup is synchronous and takes the first match, so unlike SingleOrDefaultAsync it
        // does not throw when several projects share the Id.
        Project? entity =
            _context.Projects.FirstOrDefault(p => p.Id == request.Id);
        if (entity == null)
        {
            throw new NotFoundException(nameof(Project), request.Id);
        }

        // A zero or negative tracker id is stored as null, so 0 or -1 clears the link while 5 is
        // kept; a null id stays null because null <= 0 is false.
        entity.ExternalTaskTrackerId = request.ExternalTaskTrackerId <= 0 ? null : request.ExternalTaskTrackerId;
        // The url, username and password are copied as given, including null or empty values, with
        // no checks here.
        entity.ExternalTaskTrackerApiUrl = request.ExternalTaskTrackerApiUrl;
        entity.ExternalTaskTrackerApiUsername = request.ExternalTaskTrackerApiUsername;
        entity.ExternalTaskTrackerApiPassword = request.ExternalTaskTrackerApiPassword;

        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        return entity.MapToModel();
    }
}
