using MediatR;
using Microsoft.EntityFrameworkCore;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.CashFlowItems;

namespace SyraLix.Application.CashFlowItems.Commands.CashFlowItemDelete;

/// <summary>
/// Handles operations associated with <see cref="CashFlowItemDeleteCommand"/> commands.
/// </summary>
public sealed class CashFlowItemDeleteCommandHandler : IRequestHandler<CashFlowItemDeleteCommand, long>
{
    private readonly IApplicationDbContext _context;

    /// <summary>
    /// Initializes a new instance of the <see cref="CashFlowItemDeleteCommandHandler"/> class.
    /// </summary>
    /// <param name="context">Instance of application database context.</param>
    public CashFlowItemDeleteCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    /// <summary>
    /// Handles the command specified.
    /// </summary>
    /// <param name="request">Instance of command to process.</param>
    /// <param name="cancellationToken">Instance of <see cref="CancellationToken"/> class.</param>
    /// <returns>Task execution result contains the identifier of the deleted object.</returns>
    public Task<long> Handle(CashFlowItemDeleteCommand request, CancellationToken cancellationToken)
    {
        // Thrown before any task is created, so the caller sees it synchronously instead of inside
        // the returned task.
        if (request is null)
        {
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));
        }

        return HandleInternal(request, cancellationToken);
    }

    private async Task<long> HandleInternal(CashFlowItemDeleteCommand request, CancellationToken cancellationToken)
    {
        // SingleOrDefaultAsync returns null when no row matches and throws if more than one row
        // shares the Id.
        var entity = await _context
            .CashFlowItems
            .Where(l => l.Id == request.Id)
            .SingleOrDefaultAsync(cancellationToken)
            .ConfigureAwait(false);

        // A missing row is reported rather than treated as success, so deleting the same Id twice
        // fails on the second call.
        if (entity is null)
        {
            throw new NotFoundException(nameof(Domain.Core.Entities.CashFlowItem), request.Id);
        }

        _context.CashFlowItems.Remove(entity);
        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
        // Returns the requested Id. It equals the removed entity's Id because of the filter above.
        return request.Id;
    }
}
