/*
 * Adds a comment to an existing work item. The work item is loaded first only to confirm it
 * exists. The new comment records the current user as author, the time from the date-time service
 * and the request text. It is inserted and saved, then mapped to the response model, which a
 * separate post-processor uses afterwards to notify the item's assigned user.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Shared.Models.WorkItems;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.WorkItems.Commands.WorkItemAddComment;

public sealed class WorkItemAddCommentCommandHandler : IRequestHandler<WorkItemAddCommentCommand, WorkItemCommentModel>
{
    private readonly IApplicationDbContext _context;
    private readonly ICurrentUserService _currentUserService;
    private readonly IDateTimeService _dateTimeService;

    public WorkItemAddCommentCommandHandler(IApplicationDbContext context, ICurrentUserService currentUserService, IDateTimeService dateTimeService)
    {
        _context = context;
        _currentUserService = currentUserService;
        _dateTimeService = dateTimeService;
    }

    public Task<WorkItemCommentModel> Handle(WorkItemAddCommentCommand request, CancellationToken cancellationToken)
    {
        // Thrown from the non-async Handle so a null request fails synchronously instead of inside
        // the returned task.
        if (request is null)
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));

        return HandleInternal(request, cancellationToken);
    }

    private async Task<WorkItemCommentModel> HandleInternal(WorkItemAddCommentCommand request, CancellationToken cancellationToken)
    {
        // A missing work item throws NotFoundException before anything is added, so no comment row
        // is written.
        var workItem = await _context.WorkItems
           .Where(l => l.Id == request.WorkItemId)
           .SingleOrDefaultAsync(cancellationToken).ConfigureAwait(false);

        if (workItem is null)
            throw new NotFoundException("WorkItem", request.WorkItemId);

        // CreatedDate takes the DateTime part of the service's Now, and Description takes
        // request.Comment unchanged.
        var newComment = new Domain.Core.Entities.WorkItemComment
        {
            AuthorId = _currentUserService.UserId,
            WorkItemId = request.WorkItemId,
            CreatedDate = _dateTimeService.Now.DateTime,
            Description = request.Comment
        };
        await _context.WorkItemComments.AddAsync(newComment, cancellationToken).ConfigureAwait(false);
        // Mapping happens after SaveChangesAsync, so values EF Core writes back on insert are
        // present in the returned model.
        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        return newComment.MapToModel();
    }
}
