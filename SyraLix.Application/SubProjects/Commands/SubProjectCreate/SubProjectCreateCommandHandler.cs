/*
 * Creates a sub-project. The command's values are mapped onto a new entity, which is added to the
 * application database context and saved. The saved entity is then mapped back to the model
 * returned to the caller.
 */
using MediatR;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.SubProjects;

namespace SyraLix.Application.SubProjects.Commands.SubProjectCreate;

/// <summary>
/// Обработчик команды на создание.
/// </summary>
public sealed class SubProjectCreateCommandHandler : IRequestHandler<SubProjectCreateCommand, SubProjectModel>
{
    private readonly IApplicationDbContext _context;

    /// <summary>
    /// Инициализация нового экземпляра класса <see cref="SubProjectCreateCommandHandler"/>.
    /// </summary>
    /// <param name="context"></param>
    public SubProjectCreateCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    /// <inheritdoc />
    public Task<SubProjectModel> Handle(SubProjectCreateCommand request, CancellationToken cancellationToken)
    {
        // A null request throws here directly from Handle, not later from inside the returned
        // task.
        if (request is null)
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));

        return HandleInternal(request, cancellationToken);
    }

    private async Task<SubProjectModel> HandleInternal(SubProjectCreateCommand request, CancellationToken cancellationToken)
    {
        var entity = new SubProject();
        request.Map(entity);

        await _context.SubProjects.AddAsync(entity, cancellationToken).ConfigureAwait(false);
        // The model is built only after the save completes, so it reflects the entity as it stands
        // after SaveChangesAsync.
        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        return entity.MapToModel();
    }
}
