/*
 * Creates a cash flow activity from the command and returns it as a model. Handle rejects a null
 * request, and HandleInternal maps the command onto a new entity, adds it to the context and saves
 * it.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Shared.Models.CashFlowActivities;
using MediatR;

namespace SyraLix.Application.CashFlowActivities.Commands.CashFlowActivityCreate
{
    public sealed class CashFlowActivityCreateCommandHandler : IRequestHandler<CashFlowActivityCreateCommand, CashFlowActivityModel>
    {
        private readonly IApplicationDbContext _context;
        public CashFlowActivityCreateCommandHandler(IApplicationDbContext context) { _context = context; }

        public Task<CashFlowActivityModel> Handle(CashFlowActivityCreateCommand request, CancellationToken cancellationToken)
        {
            if (request == null) { throw new InvalidArgumentException("Объект не может быть null", nameof(request)); }
            return HandleInternal(request, cancellationToken);
        }

        private async Task<CashFlowActivityModel> HandleInternal(CashFlowActivityCreateCommand request, CancellationToken cancellationToken)
        {
            // The entity starts empty, and CashFlowActivityMappers fills in whatever fields the
            // command carries.
            var entity = new Domain.Core.Entities.CashFlowActivity();
            CashFlowActivityMappers.Map(request, entity);
            await _context.CashFlowActivities.AddAsync(entity, cancellationToken).ConfigureAwait(false);
            await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
            // Mapping happens after SaveChanges, so a key generated by the database is already set
            // on the entity and appears in the returned model.
            return CashFlowActivityMappers.MapToModel(entity);
        }
    }
}
