/*
 * Deletes one sub-project capacity by identifier. The handler loads the matching entity and throws
 * NotFoundException when none exists. Otherwise it removes the entity from the context, saves, and
 * returns the identifier taken from the command.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.SubProjectCapacities;

namespace SyraLix.Application.SubProjectCapacities.Commands.SubProjectCapacityDelete;

/// <summary>
/// Обработчик команды на удаление.
/// </summary>
public sealed class SubProjectCapacityDeleteCommandHandler : IRequestHandler<SubProjectCapacityDeleteCommand, long>
{
    private readonly IApplicationDbContext _context;

    /// <summary>
    /// Инициализация нового экземпляра класса <see cref="SubProjectCapacityDeleteCommandHandler"/>.
    /// </summary>
    /// <param name="context"></param>
    public SubProjectCapacityDeleteCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    /// <inheritdoc />
    public Task<long> Handle(SubProjectCapacityDeleteCommand request, CancellationToken cancellationToken)
    {
        // Throwing here, before the async part starts, makes a null request fail synchronously
        // from Handle rather than as a faulted task.
        if (request is null)
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));

        return HandleInternal(request, cancellationToken);
    }

    private async Task<long> HandleInternal(SubProjectCapacityDeleteCommand request, CancellationToken cancellationToken)
    {
        // SingleOrDefaultAsync returns null when no row has this Id and throws if more than one
        // does, so the Id is expected to match at most one row.
        var entity = await _context.SubProjectCapacities.Where(l => l.Id == request.Id)
            .SingleOrDefaultAsync(cancellationToken)
            .ConfigureAwait(false);

        if (entity == null)
            throw new NotFoundException(nameof(Domain.Core.Entities.SubProjectCapacity), request.Id);

        _context.SubProjectCapacities.Remove(entity);
        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        // The Id is echoed from the request, not read from the removed entity; the two are equal
        // because of the filter above.
        return request.Id;
    }
}
