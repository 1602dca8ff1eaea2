/*
 * Builds the per-subproject budget diagram for one project, comparing the planned budget, the
 * budget of planned capacity and the cost of logged timesheet hours. Capacity lines are loaded and
 * passed to ResourcePlanHelper over their overall date range, which returns items each carrying a
 * Date. Those items are grouped by subproject, activity, user and date. Timesheets are grouped by
 * the same key, using the author as user, and priced with the matching capacity rate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Projects.Helpers;
using SyraLix.Shared.Models.Projects;
using MediatR;
using SyraLix.Domain.Core.Entities;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.Projects.Queries.GetBudgetTsCapacityDiagramData;

public sealed class GetBudgetTsCapacityDiagramDataQueryHandler
	: IRequestHandler<GetBudgetTsCapacityDiagramDataRequest, GetBudgetTsCapacityDiagramDataResponse>
{
	private readonly IApplicationDbContext _context;

	public GetBudgetTsCapacityDiagramDataQueryHandler(IApplicationDbContext context)
	{
		_context = context;
	}

	/// <summary>
	/// The null check runs before any await, so the exception is thrown by this call itself rather
	/// than stored in the returned task.
	/// </summary>
	public Task<GetBudgetTsCapacityDiagramDataResponse> Handle(GetBudgetTsCapacityDiagramDataRequest request, CancellationToken cancellationToken)
	{
		if (request is null)
		{
			throw new InvalidArgumentException("Объект не может быть null", nameof(request));
		}

		return HandleInternal(request,cancellationToken);
	}

	private async Task<GetBudgetTsCapacityDiagramDataResponse> HandleInternal(GetBudgetTsCapacityDiagramDataRequest request,
		CancellationToken cancellationToken)
	{
		// A capacity line without its own start or end date takes the subproject's date instead.
		var capacity = await _context.SubProjects
			.Where(sp => sp.ProjectId == request.ProjectId)
			.SelectMany(sp => sp.SubProjectCapacities)
			.Select(cap => new  Application.Projects.Queries.GetResourcePlan.ResourcePlanQueryDataLineCapacity
			{
				ProjectId = cap.SubProject.ProjectId,
				ProjectName = cap.SubProject.Project == null ? "" : cap.SubProject.Project.Name,
				SubProjectId = cap.SubProjectId,
				SubProjectName = cap.SubProject == null ? "" : cap.SubProject.Name,
				ActivityId = cap.ActivityId,
				ActivityName = cap.Activity == null ? "" : cap.Activity.Name,
				HoursPerDay = cap.HoursPerDay,
				PricePerHour = cap.PricePerHour,
				StartDate = cap.StartDate ?? cap.SubProject.StartDate.Value,
				EndDate = cap.EndDate ?? cap.SubProject.EndDate.Value,
				UserId = cap.UserId,
			})
			.ToListAsync(cancellationToken).ConfigureAwait(false);

		var resourcePlanCapacities = new List<ResourcePlanDataLineCapacity>();
        	
		// The helper is only called when lines exist, because Min and Max over an empty sequence
		// of non-nullable dates would throw.
		if (capacity.Count > 0)
		{
			var minStartDate = capacity.Min(c => c.StartDate);
			var maxEndDate = capacity.Max(c => c.EndDate);

			resourcePlanCapacities = await ResourcePlanHelper.
				GetResourcePlanItemsAccordingBusinessCalendar(_context, minStartDate, maxEndDate, capacity, cancellationToken)
				.ConfigureAwait(false);
		}

		// This sequence is not materialized, so it is grouped again on every enumeration inside
		// the loops below. Price adds up the hourly prices of items sharing a key, and Budget adds
		// up hours times price. For example, 8 h at 10 plus 4 h at 5 on one key give Price 15 and
		// Budget 100.
		var capacityGroupedBySubProjectItem = resourcePlanCapacities
			.GroupBy(capacity => new {capacity.SubProjectId, capacity.ActivityId, capacity.UserId, capacity.Date})
			.Select(g => new
			{
				Key = g.Key,
				Price = g.Sum(cap => cap.PricePerHour),
				Budget = g.Sum(cap => cap.HoursPerDay * cap.PricePerHour),
			});

		// Grouping and the hour sum are done by the database, giving one row per subproject,
		// activity, author and date.
		var timeSheetsGroupedBySubProject = await _context.TimeSheets
			.Where(ts => ts.ProjectId == request.ProjectId)
			.GroupBy(ts => new {ts.SubProjectId, ts.ActivityId, ts.AuthorId, ts.TimeSheetDate})
			.Select(g => new 
			{
				Key = g.Key,
				Hours = g.Sum(ts => ts.Hours),
				SubProjectName = g.First().SubProject.Name
			})
			.ToListAsync(cancellationToken)
			.ConfigureAwait(false);

		// The ordering by start date fixes the order of the response lines.
		var subProjects = await _context.SubProjects
			.Where(s => s.ProjectId == request.ProjectId)
			.OrderBy(s => s.StartDate)
			.Select(s => new  { Id = s.Id, Name = s.Name, Budget = s.Budget })
			.ToListAsync(cancellationToken).ConfigureAwait(false);

		var response = new GetBudgetTsCapacityDiagramDataResponse
		{
			Data = new List<GetBudgetTsCapacityDiagramDataResponseLine>()
		};

		foreach (var subProject in subProjects)
		{
			decimal timeSheetsBudget = 0;

			foreach(var timeSheetsGroupedBySubProjectItem in timeSheetsGroupedBySubProject.Where(ts => ts.Key.SubProjectId == subProject.Id))
			{
				// Each timesheet group's hours are multiplied by the summed price of capacity
				// groups with the same key. For example, 6 logged hours against Price 15 add 90.
				// Hours with no matching capacity add 0.
				timeSheetsBudget += capacityGroupedBySubProjectItem
				                                .Where(c => c.Key.SubProjectId == subProject.Id
				                                            && c.Key.ActivityId == timeSheetsGroupedBySubProjectItem.Key.ActivityId
				                                            && c.Key.UserId == timeSheetsGroupedBySubProjectItem.Key.AuthorId
				                                            && c.Key.Date == timeSheetsGroupedBySubProjectItem.Key.TimeSheetDate)
				                                .Sum(c => c.Price)
				                                * timeSheetsGroupedBySubProjectItem.Hours;
			}

			// A subproject without a budget reports 0, and one without capacity reports a capacity
			// budget of 0.
			response.Data.Add(new GetBudgetTsCapacityDiagramDataResponseLine
			{
				SubProjectId = subProject.Id,
				SubProjectName = subProject.Name,
				SubProjectBudget = subProject.Budget ?? 0,
				CapacityBudget = capacityGroupedBySubProjectItem
				                 .Where(cap => cap.Key.SubProjectId == subProject.Id)
				                 .Sum(cap => cap.Budget),
				TimeSheetsBudget = timeSheetsBudget
			});
		}
		
		return response;
	}
}
