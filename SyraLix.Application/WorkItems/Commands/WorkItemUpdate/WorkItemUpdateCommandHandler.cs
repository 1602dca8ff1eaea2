/*
 * Applies a full update command to an existing work item. It loads the item by id, throws
 * NotFoundException when the item is missing, maps the command's fields onto it, sets UpdatedDate
 * and saves, then returns the entity as a model. Handle only guards against a null request, and
 * HandleInternal does the database work.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.WorkItems;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.WorkItems.Commands.WorkItemUpdate;

public sealed class WorkItemUpdateCommandHandler : IRequestHandler<WorkItemUpdateCommand, WorkItemModel>
{
    private readonly IApplicationDbContext _context;
    private readonly ICurrentUserService _currentUserService;
    private readonly IDateTimeService _dateTimeService;

    public WorkItemUpdateCommandHandler(IApplicationDbContext context,
        ICurrentUserService currentUserService,
        IDateTimeService dateTimeService)
    {
        _context = context;
        _currentUserService = currentUserService;
        _dateTimeService = dateTimeService;
    }

    public Task<WorkItemModel> Handle(WorkItemUpdateCommand request,
        CancellationToken cancellationToken)
    {
        if (request is null)
        {
            throw new InvalidArgumentException($"Объект не может быть null", nameof(request));
        }

        return HandleInternal(request, cancellationToken);
    }

    private async Task<WorkItemModel> HandleInternal(WorkItemUpdateCommand request,
        CancellationToken cancellationToken)
    {
        var entity = await _context.WorkItems.Where(l => l.Id == request.Id).SingleOrDefaultAsync(cancellationToken)
            .ConfigureAwait(false);

        if (entity is null)
        {
            throw new NotFoundException(nameof(WorkItem), request.Id);
        }

        // Mapping runs first and the update time is set after it, so UpdatedDate always ends up as
        // the service time even if the mapper writes that property.
        WorkItemMappers.Map(request, entity);
        entity.UpdatedDate = _dateTimeService.Now.DateTime;
        
        // Update marks the whole entity as modified before the save.
        _context.WorkItems.Update(entity);
        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        return WorkItemMappers.MapToModel(entity);
    }
}
