/*
 * Replaces a project's logo content through a MediatR command. After the synchronous null check,
 * the project is found by Id and LogoContent is overwritten with the command's value. The context
 * is then saved, and the project is returned as a ProjectModel. A null LogoContent is stored as
 * null, because the value is assigned without checks.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.Projects;
using MediatR;

namespace SyraLix.Application.Projects.Commands.ProjectSetLogo;

public sealed class ProjectSetLogoCommandHandler : IRequestHandler<ProjectSetLogoCommand, ProjectModel>
{
    private readonly IApplicationDbContext _context;

    public ProjectSetLogoCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public Task<ProjectModel> Handle(ProjectSetLogoCommand request, CancellationToken cancellationToken)
    {
        if (request == null)
        {
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));
        }

        return HandleInternal(request, cancellationToken);
    }

    private async Task<ProjectModel> HandleInternal(ProjectSetLogoCommand request, CancellationToken cancellationToken)
    {
        // This synchronous lookup takes the first project with the Id; if none matches,
        // NotFoundException is thrown before anything changes.
        Project? entity =
            _context.Projects.FirstOrDefault(p => p.Id == request.Id);
        if (entity == null)
        {
            throw new NotFoundException(nameof(Project), request.Id);
        }

        entity.LogoContent = request.LogoContent;

        // No Update call precedes the save: the entity came from the context's own query, so
        // change tracking picks up the new LogoContent.
        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        return entity.MapToModel();
    }
}
