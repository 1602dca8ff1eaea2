/*
 * Builds one row per subproject of a project, comparing hours logged in timesheets with planned
 * capacity hours. It loads the subprojects' capacity records and expands them through the
 * business-calendar helper over their overall date span. It then totals planned hours and
 * timesheet hours per subproject. Rows follow subproject start-date order, and a subproject with
 * no timesheets or capacity gets zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Projects.Helpers;
using SyraLix.Application.Projects.Queries.GetResourcePlan;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.Projects;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.Projects.Queries.GetTsCapacityDiagramData
{
	public sealed class GetTsCapacityDiagramDataQueryHandler : IRequestHandler<GetTsCapacityDiagramDataRequest, GetTsCapacityDiagramDataResponse>
	{
		private readonly IApplicationDbContext _context;

		public GetTsCapacityDiagramDataQueryHandler(IApplicationDbContext context)
		{
			_context = context;
		}

		public Task<GetTsCapacityDiagramDataResponse> Handle(GetTsCapacityDiagramDataRequest request, CancellationToken cancellationToken)
		{
			if (request == null)
			{
				throw new InvalidArgumentException("Объект не может быть null", nameof(request));
			}

			// The null check runs before any async work, so the exception is thrown by Handle
			// itself instead of being stored in the returned task.
			return HandleInternal(request, cancellationToken);
		}

		private async Task<GetTsCapacityDiagramDataResponse> HandleInternal(GetTsCapacityDiagramDataRequest request, CancellationToken cancellationToken)
		{
			var capacities = await _context
				.SubProjects
				.Where(sp => sp.ProjectId == request.ProjectId)
				.SelectMany(sp => sp.SubProjectCapacities)
				.Select(cap => new ResourcePlanQueryDataLineCapacity
					{
						ProjectId = cap.SubProject.ProjectId,
						ProjectName = cap.SubProject.Project == null ? "" : cap.SubProject.Project.Name,
						SubProjectId = cap.SubProjectId,
						SubProjectName = cap.SubProject == null ? "" : cap.SubProject.Name,
						ActivityId = cap.ActivityId,
						ActivityName = cap.Activity == null ? "" : cap.Activity.Name,
						HoursPerDay = cap.HoursPerDay,
						StartDate = cap.StartDate ?? cap.SubProject.StartDate.Value,
						EndDate = cap.EndDate ?? cap.SubProject.EndDate.Value
					})
				.ToListAsync(cancellationToken)
				.ConfigureAwait(false);

			var items = new List<ResourcePlanDataLineCapacity>();
			// With no capacity rows, Min and Max are skipped because they would throw on an empty
			// list, and the planned totals stay empty.
			if (capacities.Count > 0)
			{
				var start = capacities.Min(c => c.StartDate);
				var end = capacities.Max(c => c.EndDate);
				items = await ResourcePlanHelper.GetResourcePlanItemsAccordingBusinessCalendar(_context, start, end, capacities, cancellationToken).ConfigureAwait(false);
			}

			// This is a deferred query, so it is evaluated again for each subproject in the loop
			// below. Summing HoursPerDay over the helper's items gives planned hours; for example,
			// three items of 8 give 24.
			var capacitiesForCalculations = items
				.GroupBy(capacity => capacity.SubProjectId)
				.Select(g => new
				{
					g.Key,
					Hours = g.Sum(cap => cap.HoursPerDay)
				});

			// Grouping and summing run in the database. The grouped name is not used when building
			// the rows.
			var timeSheetsForCalculations = await _context
				.TimeSheets
				.Where(ts => ts.ProjectId == request.ProjectId)
				.GroupBy(ts => ts.SubProjectId)
				.Select(g => new
				{
					Key = g.Key,
					Hours = g.Sum(ts => ts.Hours),
					SubProjectName = g.First().SubProject.Name
				})
				.ToListAsync(cancellationToken)
				.ConfigureAwait(false);

			var subProjects = await _context
				.SubProjects
				.Where(s => s.ProjectId == request.ProjectId)
				.OrderBy(s => s.StartDate)
				.Select(s => new
				{
					s.Id,
					s.Name
				})
				.ToListAsync(cancellationToken)
				.ConfigureAwait(false);

			var response = new GetTsCapacityDiagramDataResponse
			{
				Data = new List<GetTsCapacityDiagramDataResponseLine>()
			};

			foreach (var subProject in subProjects)
			{
				// Find returns null for a subproject with no timesheets, which becomes 0 hours.
				var timeSheet = timeSheetsForCalculations.Find(t => t.Key == subProject.Id);

				response.Data.Add(new GetTsCapacityDiagramDataResponseLine
				{
					SubProjectId = subProject.Id,
					SubProjectName = subProject.Name,
					TimeSheetsCount = timeSheet == null ? 0m : timeSheet.Hours,
					CapacityCount = capacitiesForCalculations.Where(cap => cap.Key == subProject.Id).Sum(cap => cap.Hours)
				});
			}

			return response;
		}
	}
}
