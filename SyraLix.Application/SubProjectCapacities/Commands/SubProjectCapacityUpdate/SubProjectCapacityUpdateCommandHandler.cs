/*
 * Updates an existing sub-project capacity. The handler looks the entity up by the command's Id
 * and fails with NotFoundException if it is absent. It then copies the command's values onto the
 * entity, marks it modified and saves. The returned model is mapped from the updated entity.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Shared.Models.SubProjectCapacities;

namespace SyraLix.Application.SubProjectCapacities.Commands.SubProjectCapacityUpdate;

/// <summary>
/// Обработчик команды на изменение.
/// </summary>
public sealed class SubProjectCapacityUpdateCommandHandler : IRequestHandler<SubProjectCapacityUpdateCommand, SubProjectCapacityModel>
{
    private readonly IApplicationDbContext _context;

    /// <summary>
    /// Инициализация нового экземпляра класса <see cref="SubProjectCapacityUpdateCommandHandler"/>.
    /// </summary>
    /// <param name="context"></param>
    public SubProjectCapacityUpdateCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    /// <inheritdoc />
    public Task<SubProjectCapacityModel> Handle(SubProjectCapacityUpdateCommand request, CancellationToken cancellationToken)
    {
        // Rejecting null here keeps the failure synchronous, before any database work starts.
        if (request is null)
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));

        return HandleInternal(request, cancellationToken);
    }

    private async Task<SubProjectCapacityModel> HandleInternal(SubProjectCapacityUpdateCommand request, CancellationToken cancellationToken)
    {
        // This is the same lookup as in the delete handler: null when the Id is missing, an
        // exception if it matches several rows.
        var entity = await _context.SubProjectCapacities.Where(l => l.Id == request.Id)
            .SingleOrDefaultAsync(cancellationToken)
            .ConfigureAwait(false);

        if (entity == null)
            throw new NotFoundException(nameof(Domain.Core.Entities.SubProjectCapacity), request.Id);

        request.Map(entity);

        // Update marks the entity and all its properties as modified, so the save writes every
        // mapped column rather than only the changed ones.
        _context.SubProjectCapacities.Update(entity);
        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        return entity.MapToModel();
    }
}
