/*
 * Builds a one-month resource plan for a page of users, listing each user's subproject capacities
 * whose subproject overlaps that month. Handle checks the request, then HandleInternal works out
 * the month bounds, runs one database projection for the page, and passes each user's capacities
 * to ResourcePlanHelper to fit them to the business calendar. The unpaged, filtered user query is
 * reused for the total count.
 */
using System.Linq.Expressions;

using MediatR;

using Microsoft.EntityFrameworkCore;

using FluentValidation.Results;

using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Projects.Helpers;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.Projects;

namespace SyraLix.Application.Projects.Queries.GetResourcePlan;

public sealed class GetResourcePlanQueryHandler : IRequestHandler<GetResourcePlanDataRequest, GetResourcePlanDataResponse>
{
    
    private readonly IApplicationDbContext _context;

    public GetResourcePlanQueryHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public Task<GetResourcePlanDataResponse> Handle(GetResourcePlanDataRequest request, CancellationToken cancellationToken)
    {
        // Handle is not async, so this throws straight to the caller instead of being stored in
        // the returned task.
        if (request is null)
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));

        return HandleInternal(request, cancellationToken);
    }

    private async Task<GetResourcePlanDataResponse> HandleInternal(GetResourcePlanDataRequest request, CancellationToken cancellationToken)
    {
        DateTime startDate = new(request.Year, request.Month, 1, 0, 0, 0, DateTimeKind.Local);
        // Last day of the month at 23:59:59, found by adding a month and stepping back a day; for
        // Month 2 in a leap year this gives day 29.
        DateTime endDate = new(startDate.AddMonths(1).AddDays(-1).Year, startDate.AddMonths(1).AddDays(-1).Month, startDate.AddMonths(1).AddDays(-1).Day, 23, 59, 59, DateTimeKind.Local);

        // Ordering comes before Skip/Take so that pages follow last-name order.
        var usersQuery = _context.Users
            .OrderBy(user => user.LastName)
            .AsQueryable();

        // A null or empty UserIds list applies no user filter.
        if (request.UserIds is not null && request.UserIds.Count > 0)
            usersQuery = usersQuery.Where(user => request.UserIds.Contains(user.Id));

        // A capacity is kept when its subproject's period overlaps the month; with no ProjectIds,
        // any subproject with ProjectId above zero qualifies. Null capacity dates fall back to the
        // subproject's dates.
        var userCapacitiesList = await usersQuery
            .Skip(request.Skip)
            .Take(request.Top)
            .Select(user => new ResourcePlanQueryDataLine
            {
                UserId = user.Id,
                UserName = string.Join(" ", new[] { user.LastName, user.FirstName, user.MidName }),
                Capacities = user.SubProjectCapacities
                    .Where(cap => cap.SubProject.StartDate <= endDate
                        && cap.SubProject.EndDate >= startDate
                        && (request.ProjectIds != null && request.ProjectIds.Count > 0
                        ? request.ProjectIds.Contains(cap.SubProject.ProjectId)
                        : cap.SubProject.ProjectId > 0))
                    .Select(cap => new ResourcePlanQueryDataLineCapacity
                    {
                        ProjectId = cap.SubProject.ProjectId,
                        ProjectName = cap.SubProject.Project != null
                            ? cap.SubProject.Project.Name
                            : "",
                        SubProjectId = cap.SubProjectId,
                        SubProjectName = cap.SubProject != null
                            ? cap.SubProject.Name
                            : "",
                        ActivityId = cap.ActivityId,
                        ActivityName = cap.Activity != null
                            ? cap.Activity.Name
                            : "",
                        HoursPerDay = cap.HoursPerDay,
                        StartDate = (DateTime)(cap.StartDate ?? cap.SubProject.StartDate!),
                        EndDate = (DateTime)(cap.EndDate ?? cap.SubProject.EndDate!)
                    })
            }).ToListAsync(cancellationToken).ConfigureAwait(false);

        List<ResourcePlanDataLine> userCapacitiesListNew = new();

        // Users are handled one after another because the helper shares _context, and a DbContext
        // cannot run overlapping operations.
        foreach (var userCapacitiesItem in userCapacitiesList)
        {
            ResourcePlanDataLine userCapacitiesItemNew = new()
            {
                UserId = userCapacitiesItem.UserId!,
                UserName = userCapacitiesItem.UserName,
                Capacities = new List<ResourcePlanDataLineCapacity>()
            };

            // The helper gets the month bounds and this user's capacities, and its result replaces
            // the empty placeholder list.
            userCapacitiesItemNew.Capacities = await ResourcePlanHelper.GetResourcePlanItemsAccordingBusinessCalendar(_context, startDate, endDate, userCapacitiesItem.Capacities!.ToList(), cancellationToken).ConfigureAwait(false);
            userCapacitiesListNew.Add(userCapacitiesItemNew);
        }

        return new GetResourcePlanDataResponse()
        {
            Count = await usersQuery.CountAsync(cancellationToken).ConfigureAwait(false),
            Data = userCapacitiesListNew
        };
    }
}

/// <summary>
/// Holds the database projection before it is turned into a ResourcePlanDataLine.
/// </summary>
public class ResourcePlanQueryDataLine
{
    public string UserId { get; init; } = null!;
    public string UserName { get; init; } = null!;
    public IEnumerable<ResourcePlanQueryDataLineCapacity> Capacities { get; init; } = null!;
}

/// <summary>
/// The query above never sets PricePerHour or UserId, so both keep their default values here.
/// </summary>
public class ResourcePlanQueryDataLineCapacity
{
    public long ProjectId { get; set; }
    public string ProjectName { get; init; } = null!;
    public long SubProjectId { get; set; }
    public string SubProjectName { get; init; } = null!;
    public long ActivityId { get; set; }
    public string ActivityName { get; init; } = null!;
    public decimal HoursPerDay { get; init; }
    public decimal PricePerHour { get; init; }
    public DateTime StartDate { get; init; }
    public DateTime EndDate { get; init; }
    public string? UserId { get; set; }
}
