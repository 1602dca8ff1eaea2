using MediatR;
using Microsoft.EntityFrameworkCore;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Shared.Models.CashFlowItems;

namespace SyraLix.Application.CashFlowItems.Commands.CashFlowItemUpdate;

/// <summary>
/// Handles operations associated with <see cref="CashFlowItemUpdateCommand"/> commands.
/// </summary>
public sealed class CashFlowItemUpdateCommandHandler : IRequestHandler<CashFlowItemUpdateCommand, CashFlowItemModel>
{
    private readonly IApplicationDbContext _context;

    /// <summary>
    /// Initializes a new instance of the <see cref="CashFlowItemUpdateCommandHandler"/> class.
    /// </summary>
    /// <param name="context">Instance of application database context.</param>
    public CashFlowItemUpdateCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    /// <summary>
    /// Handles the command specified.
    /// </summary>
    /// <param name="request">Instance of command to process.</param>
    /// <param name="cancellationToken">Instance of <see cref="CancellationToken"/> class.</param>
    /// <returns>Task execution result contains instance of the <see cref="CashFlowItemModel"/> class.</returns>
    public Task<CashFlowItemModel> Handle(CashFlowItemUpdateCommand request, CancellationToken cancellationToken)
    {
        // Thrown before any task is created, so a null request fails at the call rather than
        // through the returned task.
        if (request is null)
        {
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));
        }

        return HandleInternal(request, cancellationToken);
    }

    private async Task<CashFlowItemModel> HandleInternal(CashFlowItemUpdateCommand request, CancellationToken cancellationToken)
    {
        // Loads the existing row. Zero matches yield null, and more than one match throws.
        var entity = await _context
            .CashFlowItems
            .Where(l => l.Id == request.Id)
            .SingleOrDefaultAsync(cancellationToken)
            .ConfigureAwait(false);

        if (entity is null)
        {
            throw new NotFoundException(nameof(Domain.Core.Entities.CashFlowItem), request.Id);
        }

        // Overwrites the loaded entity's fields with the command's values. Fields that Map does
        // not touch keep their stored values.
        request.Map(entity);

        // DbSet.Update marks the whole entity as modified, so the save writes every mapped column,
        // not only the changed ones.
        _context.CashFlowItems.Update(entity);
        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
        // Built after the save so the returned model matches what was written.
        return entity.MapToModel();
    }
}
