using MediatR;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Shared.Models.CashFlowItems;

namespace SyraLix.Application.CashFlowItems.Commands.CashFlowItemCreate;

/// <summary>
/// Handles operations associated with <see cref="CashFlowItemCreateCommand"/> commands.
/// </summary>
public sealed class CashFlowItemCreateCommandHandler : IRequestHandler<CashFlowItemCreateCommand, CashFlowItemModel>
{
    private readonly IApplicationDbContext _context;

    /// <summary>
    /// Initializes a new instance of the <see cref="CashFlowItemCreateCommandHandler"/> class.
    /// </summary>
    /// <param name="context">Instance of application database context.</param>
    public CashFlowItemCreateCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    /// <summary>
    /// Handles the command specified.
    /// </summary>
    /// <param name="request">Instance of command to process.</param>
    /// <param name="cancellationToken">Instance of <see cref="CancellationToken"/> class.</param>
    /// <returns>Task execution result contains instance of the <see cref="CashFlowItemModel"/> class.</returns>
    public Task<CashFlowItemModel> Handle(CashFlowItemCreateCommand request, CancellationToken cancellationToken)
    {
        // The null check runs before any task is created, so a null request throws at the call
        // itself rather than being stored inside the returned task.
        if (request is null)
        {
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));
        }

        return HandleInternal(request, cancellationToken);
    }

    private async Task<CashFlowItemModel> HandleInternal(CashFlowItemCreateCommand request, CancellationToken cancellationToken)
    {
        var entity = new Domain.Core.Entities.CashFlowItem();

        // Copies the command's fields onto a new entity. The entity is tracked only after AddAsync
        // below.
        request.Map(entity);

        await _context.CashFlowItems.AddAsync(entity, cancellationToken).ConfigureAwait(false);

        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        // The model is built from the entity after the save, so it reflects the entity's state
        // once saving has finished.
        return entity.MapToModel();
    }
}
