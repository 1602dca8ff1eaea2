/*
 * Removes one tag from a work item and returns the removed tag's id. The item is loaded together
 * with its tags, so the tag is searched for only among that item's own tags. A tag id that exists
 * but belongs to a different item therefore also results in NotFoundException.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.WorkItems;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.WorkItems.Commands.WorkItemRemoveTag;

public sealed class WorkItemRemoveTagCommandHandler : IRequestHandler<WorkItemRemoveTagCommand, long>
{
    private readonly IApplicationDbContext _context;

    public WorkItemRemoveTagCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    /// <summary>
    /// The null check is synchronous, so the exception is not captured in the returned task.
    /// </summary>
    public Task<long> Handle(WorkItemRemoveTagCommand request,
        CancellationToken cancellationToken)
    {
        if (request is null)
        {
            throw new InvalidArgumentException($"Объект не может быть null", nameof(request));
        }

        return HandleInternal(request, cancellationToken);
    }

    private async Task<long> HandleInternal(WorkItemRemoveTagCommand request,
        CancellationToken cancellationToken)
    {
        var entity = await _context.WorkItems.Include(w => w.Tags).Where(l => l.Id == request.WorkItemId)
            .SingleOrDefaultAsync(cancellationToken).ConfigureAwait(false);

        if (entity is null)
        {
            throw new NotFoundException(nameof(WorkItem), request.WorkItemId);
        }

        var tag = entity.Tags.FirstOrDefault(t => t.Id == request.TagId);
        if (tag is null)
        {
            throw new NotFoundException(nameof(WorkItemTag), request.TagId);
        }

        // The tag is deleted through the WorkItemTags set and saved at once. The method then
        // returns the requested id, which equals the found tag's id.
        _context.WorkItemTags.Remove(tag);
        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        return request.TagId;
    }
}
