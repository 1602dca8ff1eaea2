/*
 * Updates a sub-project: the tracked entity is loaded, the command is mapped onto it,
 * SaveChangesAsync writes the changes, and the entity is returned as a model.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.SubProjects;

namespace SyraLix.Application.SubProjects.Commands.SubProjectUpdate;

/// <summary>
/// Обработчик команды на изменение этапа.
/// </summary>
public sealed class SubProjectUpdateCommandHandler : IRequestHandler<SubProjectUpdateCommand, SubProjectModel>
{
    private readonly IApplicationDbContext _context;

    public SubProjectUpdateCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    /// <inheritdoc />
    public Task<SubProjectModel> Handle(SubProjectUpdateCommand request, CancellationToken cancellationToken)
    {
        // Checked before the async part starts, so a null request throws immediately to the
        // caller.
        if (request is null)
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));

        return HandleInternal(request, cancellationToken);
    }

    private async Task<SubProjectModel> HandleInternal(SubProjectUpdateCommand request, CancellationToken cancellationToken)
    {
        // An unknown id stops here with NotFoundException, before any field is changed.
        var entity = await _context.SubProjects
            .SingleOrDefaultAsync(sp => sp.Id == request.Id, cancellationToken).ConfigureAwait(false)
            ?? throw new NotFoundException(nameof(SubProject), request.Id);

        // The entity is tracked by the context, so no explicit Update call is needed for the
        // mapped changes to be saved.
        request.Map(entity);
        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        return entity.MapToModel();
    }
}
