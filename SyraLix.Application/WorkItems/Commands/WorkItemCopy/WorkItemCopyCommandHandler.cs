/*
 * Duplicates a work item. The source is read untracked, a few fields are reset, and the same
 * object is added as a new row, then saved, mapped and returned. Because the object is not
 * tracked, Add treats it as a new entity and the source row stays unchanged.
 */
using MediatR;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.WorkItems;
using Microsoft.EntityFrameworkCore;
using Enums = SyraLix.Domain.Core.Enums;

namespace SyraLix.Application.WorkItems.Commands.WorkItemCopy;

public sealed class WorkItemCopyCommandHandler : IRequestHandler<WorkItemCopyCommand, WorkItemModel>
{
    private readonly IApplicationDbContext _context;
    private readonly IDateTimeService _dateTimeService;
    private readonly ICurrentUserService _currentUserService;

    public WorkItemCopyCommandHandler(IApplicationDbContext context, IDateTimeService dateTimeService, ICurrentUserService currentUserService)
    {
        _context = context;
        _dateTimeService = dateTimeService;
        _currentUserService = currentUserService;
    }

    public Task<WorkItemModel> Handle(WorkItemCopyCommand request, CancellationToken cancellationToken)
    {
        if (request is null)
        {
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));
        }

        return HandleInternal(request, cancellationToken);
    }

    private async Task<WorkItemModel> HandleInternal(WorkItemCopyCommand request, CancellationToken cancellationToken)
    {
        // Without AsNoTracking, the context would already track this instance as the source row,
        // and changing its key to 0 would not yield a separate insert.
        var workItem = await _context.WorkItems
                           .AsNoTracking()
                           .Where(l => l.Id == request.WorkItemId)
                           .SingleOrDefaultAsync(cancellationToken)
                           .ConfigureAwait(false) ??
                       throw new NotFoundException(nameof(WorkItem), request.WorkItemId);

        // Id 0 lets the database generate a new key on insert. The copy starts as New, authored by
        // the current user, with a fresh creation time, no update time, zero completed work and no
        // comments; every other field keeps the source's value.
        workItem.Id = 0;
        workItem.Status = (int)Enums.WorkItemStatus.New;
        workItem.CreatedDate = _dateTimeService.Now.DateTime;
        workItem.AuthorId = _currentUserService.UserId;
        workItem.UpdatedDate = null;
        workItem.CompletedWork = 0;
        workItem.Comments = null;

        _ = _context.WorkItems.Add(workItem);

        // After saving, workItem.Id holds the generated key, so the returned model refers to the
        // copy.
        _ = await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        return WorkItemMappers.MapToModel(workItem);
    }
}
