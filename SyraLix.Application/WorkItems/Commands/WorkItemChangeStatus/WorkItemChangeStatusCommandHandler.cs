/*
 * Sets a work item's status. The tracked entity is loaded by id, its Status and UpdatedDate are
 * changed and saved, and the mapped model is returned; the status post-processor uses that model's
 * AssignedUserId as the recipient. The null check sits in the non-async Handle, so it throws
 * directly to the caller.
 */
using MediatR;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.WorkItems;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.WorkItems.Commands.WorkItemChangeStatus;

public sealed class WorkItemChangeStatusCommandHandler : IRequestHandler<WorkItemChangeStatusCommand, WorkItemModel>
{
    private readonly IApplicationDbContext _context;
    private readonly IDateTimeService _dateTimeService;

    public WorkItemChangeStatusCommandHandler(IApplicationDbContext context, IDateTimeService dateTimeService)
    {
        _context = context;
        _dateTimeService = dateTimeService;
    }

    public Task<WorkItemModel> Handle(WorkItemChangeStatusCommand request, CancellationToken cancellationToken)
    {
        if (request is null)
        {
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));
        }

        return HandleInternal(request, cancellationToken);
    }

    private async Task<WorkItemModel> HandleInternal(WorkItemChangeStatusCommand request, CancellationToken cancellationToken)
    {
        // An unknown id throws NotFoundException before any field is touched.
        WorkItem? entity = await _context.WorkItems
                               .Where(l => l.Id == request.WorkItemId)
                               .SingleOrDefaultAsync(cancellationToken)
                               .ConfigureAwait(false) ??
                           throw new NotFoundException(nameof(Domain.Core.Entities.WorkItem), request.WorkItemId);

        // Only NewStatus is applied; the command's OldStatus plays no part in this handler.
        entity.Status = request.NewStatus;
        entity.UpdatedDate = _dateTimeService.Now.DateTime;

        _ = _context.WorkItems.Update(entity);

        _ = await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        return WorkItemMappers.MapToModel(entity);
    }
}
