/*
 * Adds a tag to an existing work item without duplicating it. The work item is loaded with its
 * tags. If a tag with the same text is already attached, that tag is returned and nothing is
 * written. Otherwise a new tag row is inserted, saved and returned as a model, which a
 * post-processor then uses to notify the item's assigned user.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Shared.Models.WorkItems;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.WorkItems.Commands.WorkItemAddTag;

public sealed class WorkItemAddTagCommandHandler : IRequestHandler<WorkItemAddTagCommand, WorkItemTagModel>
{
    private readonly IApplicationDbContext _context;

    public WorkItemAddTagCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public Task<WorkItemTagModel> Handle(WorkItemAddTagCommand request, CancellationToken cancellationToken)
    {
        if (request is null)
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));

        return HandleInternal(request, cancellationToken);
    }

    private async Task<WorkItemTagModel> HandleInternal(WorkItemAddTagCommand request, CancellationToken cancellationToken)
    {
        // Include loads the item's tags in the same query, so the duplicate check below runs in
        // memory over the full tag list.
        var workItem = await _context.WorkItems
            .Include(w => w.Tags)
           .Where(l => l.Id == request.WorkItemId)
           .SingleOrDefaultAsync(cancellationToken).ConfigureAwait(false);

        if (workItem is null)
            throw new NotFoundException("WorkItem", request.WorkItemId);

        // The comparison is an in-memory string ==, which is exact and case-sensitive, so "Bug"
        // and "bug" are treated as different tags.
        var currentTag = workItem.Tags.FirstOrDefault(t => t.Tag == request.Tag);

        if (currentTag is not null)
            return currentTag.MapToModel();

        var newTag = new Domain.Core.Entities.WorkItemTag
        {
            Tag = request.Tag,
            WorkItemId = request.WorkItemId
        };
        await _context.WorkItemTags.AddAsync(newTag, cancellationToken).ConfigureAwait(false);
        // The model is built after saving, so values EF Core writes back on insert appear in the
        // returned model.
        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        return newTag.MapToModel();
    }
}
