/*
 * Creates a sub-project capacity from a create command. A new entity is filled from the request,
 * added to the application database context and saved. The saved entity is then mapped to the
 * model that is returned to the MediatR caller.
 */
using MediatR;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.SubProjectCapacities;

namespace SyraLix.Application.SubProjectCapacities.Commands.SubProjectCapacityCreate;

/// <summary>
/// Обработчик команды на создание.
/// </summary>
public sealed class SubProjectCapacityCreateCommandHandler : IRequestHandler<SubProjectCapacityCreateCommand, SubProjectCapacityModel>
{
    private readonly IApplicationDbContext _context;

    /// <summary>
    /// Инициализация нового экземпляра класса <see cref="SubProjectCapacityCreateCommandHandler"/>.
    /// </summary>
    /// <param name="context"></param>
    public SubProjectCapacityCreateCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    /// <inheritdoc />
    public Task<SubProjectCapacityModel> Handle(SubProjectCapacityCreateCommand request, CancellationToken cancellationToken)
    {
        // The null check sits outside the async method, so a null request throws straight from
        // Handle instead of being stored in the returned task.
        if (request is null)
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));

        return HandleInternal(request, cancellationToken);
    }

    private async Task<SubProjectCapacityModel> HandleInternal(SubProjectCapacityCreateCommand request, CancellationToken cancellationToken)
    {
        var entity = new SubProjectCapacity();
        request.Map(entity);

        // The model is mapped only after SaveChangesAsync finishes, so it reflects the entity as
        // it stands after the save.
        await _context.SubProjectCapacities.AddAsync(entity, cancellationToken).ConfigureAwait(false);
        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        return entity.MapToModel();
    }
}
