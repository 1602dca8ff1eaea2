/*
 * Builds the board list of a project's work items. Optional filters are added to one query only
 * when their inputs are set, the results are ordered and projected into WorkItemForBoardModel in
 * the database, and the list task is returned without awaiting.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.WorkItems;

namespace SyraLix.Application.WorkItems.Queries.GetWorkItemsForBoard;

/// <summary>
/// Рабочие элементы проекта для доски: отбор по этапу (SprintId), типам, исполнителю и "только мои".
/// </summary>
public sealed class GetWorkItemsForBoardQueryHandler(IApplicationDbContext context, ICurrentUserService currentUserService)
    : IRequestHandler<GetWorkItemsForBoardQuery, List<WorkItemForBoardModel>>
{
    public Task<List<WorkItemForBoardModel>> Handle(GetWorkItemsForBoardQuery request, CancellationToken cancellationToken)
    {
        if (request is null)
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));

        var query = context.WorkItems.Where(w => w.ProjectId == request.ProjectId);
        // BoardId is nullable; null, zero or a negative value leaves boards unfiltered.
        if (request.BoardId is > 0)
            query = query.Where(w => w.BoardId == request.BoardId);
        // Zero means no sprint filter; the board client sends 0 when no sub-project is chosen.
        if (request.SprintId > 0)
            query = query.Where(w => w.SprintId == request.SprintId);
        // A null or empty type list means all types.
        if (request.WorkItemTypes is { Count: > 0 })
            query = query.Where(w => request.WorkItemTypes.Contains(w.ItemType));
        if (!string.IsNullOrEmpty(request.AssignedUserId))
            query = query.Where(w => w.AssignedUserId == request.AssignedUserId);
        // When both an assignee and ShowMyTasks are given, both conditions apply, so choosing a
        // different assignee yields an empty list.
        if (request.ShowMyTasks)
            query = query.Where(w => w.AssignedUserId == currentUserService.UserId);

        // Id breaks ties between equal OrderNumber values, and a work item without an assignee
        // maps to a null AssignedUser.
        return query
            .OrderBy(w => w.OrderNumber).ThenBy(w => w.Id)
            .Select(w => new WorkItemForBoardModel
            {
                Id = w.Id,
                Name = w.Name,
                Status = w.Status,
                ItemType = w.ItemType,
                Priority = w.Priority,
                AssignedUserId = w.AssignedUserId,
                AssignedUser = w.AssignedUser == null ? null : new UserInfoModel
                {
                    Id = w.AssignedUser.Id, LastName = w.AssignedUser.LastName, FirstName = w.AssignedUser.FirstName, MidName = w.AssignedUser.MidName
                },
                OriginalEstimate = w.OriginalEstimate,
                RemainingWork = w.RemainingWork,
                CompletedWork = w.CompletedWork,
                OrderNumber = w.OrderNumber
            })
            .ToListAsync(cancellationToken);
    }
}
