/*
 * Updates an existing cash flow activity. The command's values are mapped onto the loaded entity
 * and saved. The saved entity is then mapped back to a model for the caller. A null command or an
 * unknown id throws before anything is written.
 */
namespace SyraLix.Application.CashFlowActivities.Commands.CashFlowActivityUpdate;

using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.CashFlowActivities;

using MediatR;
using Microsoft.EntityFrameworkCore;

public sealed class CashFlowActivityUpdateCommandHandler(IApplicationDbContext context) 
    : IRequestHandler<CashFlowActivityUpdateCommand, CashFlowActivityModel>
{
    private readonly IApplicationDbContext _context = context;

    public Task<CashFlowActivityModel> Handle(CashFlowActivityUpdateCommand request, CancellationToken cancellationToken)
    {
        if (request is null)
        {
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));
        }

        return HandleInternal(request, cancellationToken);
    }

    private async Task<CashFlowActivityModel> HandleInternal(CashFlowActivityUpdateCommand request, CancellationToken cancellationToken)
    {
        var entity = await _context.CashFlowActivities.Where(l => l.Id == request.Id).SingleOrDefaultAsync(cancellationToken).ConfigureAwait(false);

        if (entity is null)
        {
            throw new NotFoundException(nameof(CashFlowActivity), request.Id);
        }

        // Map writes the command into the tracked entity, so the entity must be loaded first. EF
        // Core's Update then marks it modified for SaveChangesAsync.
        request.Map(entity);
        _context.CashFlowActivities.Update(entity);
        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
        // The model is built after saving, so it carries the values just stored.
        return entity.MapToModel();
    }
}
