/*
 * Updates an existing work item from a light command. It loads the item by id, throws
 * NotFoundException if the item is absent, sets the update time, maps the command onto the entity
 * and saves it. The time is set before mapping, so if the mapper writes the same property, the
 * mapper's value wins. The model returned here is the one the light-update post-processor reads to
 * choose the notice recipient.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.WorkItems;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.WorkItems.Commands.WorkItemLightUpdate;

public sealed class WorkItemLightUpdateCommandHandler : IRequestHandler<WorkItemLightUpdateCommand, WorkItemModel>
{
    private readonly IApplicationDbContext _context;
    private readonly IDateTimeService _dateTimeService;

    public WorkItemLightUpdateCommandHandler(IApplicationDbContext context, IDateTimeService dateTimeService)
    {
        _context = context;
        _dateTimeService = dateTimeService;
    }

    /// <summary>
    /// The null check sits outside the async method, so the exception is thrown synchronously.
    /// </summary>
    public Task<WorkItemModel> Handle(WorkItemLightUpdateCommand request,
        CancellationToken cancellationToken)
    {
        if (request is null)
        {
            throw new InvalidArgumentException($"Объект не может быть null", nameof(request));
        }

        return HandleInternal(request, cancellationToken);
    }

    private async Task<WorkItemModel> HandleInternal(WorkItemLightUpdateCommand request,
        CancellationToken cancellationToken)
    {
        // SingleOrDefaultAsync returns null when no row matches and throws when more than one row
        // does.
        var entity = await _context.WorkItems.Where(l => l.Id == request.Id).SingleOrDefaultAsync(cancellationToken)
            .ConfigureAwait(false);

        if (entity is null)
        {
            throw new NotFoundException(nameof(WorkItem), request.Id);
        }

        entity.UpdatedDate = _dateTimeService.Now.DateTime;
        WorkItemMappers.Map(request, entity);
        
        _context.WorkItems.Update(entity);
        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        return WorkItemMappers.MapToModel(entity);
    }
}
