/*
 * Changes the hours of one business calendar day, found by its Year, Month and Day rather than by
 * an Id. Handle rejects a null request, and HandleInternal loads the matching row and throws
 * NotFoundException when the day has no row, for example when the year has not been generated yet.
 * It then maps the command onto the entity, saves, and returns the saved state as a model.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Shared.Models.BusinessCalendarItems;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.BusinessCalendarItems.Commands.BusinessCalendarItemUpdate
{
    public sealed class BusinessCalendarItemUpdateCommandHandler : IRequestHandler<BusinessCalendarItemUpdateCommand, BusinessCalendarItemModel>
    {
        private readonly IApplicationDbContext _context;
        public BusinessCalendarItemUpdateCommandHandler(IApplicationDbContext context) { _context = context; }

        public Task<BusinessCalendarItemModel> Handle(BusinessCalendarItemUpdateCommand request, CancellationToken cancellationToken)
        {
            if (request == null) { throw new InvalidArgumentException("Объект не может быть null", nameof(request)); }
            return HandleInternal(request, cancellationToken);
        }

        private async Task<BusinessCalendarItemModel> HandleInternal(BusinessCalendarItemUpdateCommand request, CancellationToken cancellationToken)
        {
            // The date triple acts as the key here. SingleOrDefaultAsync throws if two rows share
            // the same date.
            var entity = await _context.BusinessCalendarItems.Where(l => l.Year == request.Year && l.Month == request.Month && l.Day == request.Day).SingleOrDefaultAsync(cancellationToken).ConfigureAwait(false);
            // The missing key is reported as text, for example "2024 3 8" for March 8, 2024.
            if (entity == null) { throw new NotFoundException(nameof(Domain.Core.Entities.BusinessCalendarItem), $"{request.Year} {request.Month} {request.Day}"); }
            BusinessCalendarItemMappers.Map(request, entity);
            _context.BusinessCalendarItems.Update(entity);
            await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
            // The model is built from the entity after saving, so it reflects what was stored.
            return BusinessCalendarItemMappers.MapToModel(entity);
        }
    }
}
