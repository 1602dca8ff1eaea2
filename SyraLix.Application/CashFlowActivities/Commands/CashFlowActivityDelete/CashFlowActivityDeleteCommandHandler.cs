/*
 * Deletes one cash flow activity by id. Handle rejects a null command, then HandleInternal loads
 * the row, removes it and saves. It returns the id that was deleted, and an unknown id throws
 * NotFoundException.
 */
namespace SyraLix.Application.CashFlowActivities.Commands.CashFlowActivityDelete;

using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.CashFlowActivities;

using MediatR;
using Microsoft.EntityFrameworkCore;

public sealed class CashFlowActivityDeleteCommandHandler(IApplicationDbContext context) 
    : IRequestHandler<CashFlowActivityDeleteCommand, long>
{
    private readonly IApplicationDbContext _context = context;

    public Task<long> Handle(CashFlowActivityDeleteCommand request, CancellationToken cancellationToken)
    {
        // The null check runs before any await, so the exception is thrown from Handle itself
        // rather than placed in the returned task.
        if (request is null)
        {
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));
        }

        return HandleInternal(request, cancellationToken);
    }

    private async Task<long> HandleInternal(CashFlowActivityDeleteCommand request, CancellationToken cancellationToken)
    {
        // SingleOrDefaultAsync gives null when no row matches and throws if several rows share the
        // id.
        var entity = await _context.CashFlowActivities.Where(l => l.Id == request.Id).SingleOrDefaultAsync(cancellationToken).ConfigureAwait(false);

        if (entity is null)
        {
            throw new NotFoundException(nameof(CashFlowActivity), request.Id);
        }

        _context.CashFlowActivities.Remove(entity);
        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        return request.Id;
    }
}
