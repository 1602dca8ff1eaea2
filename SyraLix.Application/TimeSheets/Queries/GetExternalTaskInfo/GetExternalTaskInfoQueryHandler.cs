/*
 * Returns task details from a project's external tracker for the requested external task id. It
 * reads the project first, and only asks the tracker provider for data when the project's tracker
 * settings are complete. The stored tracker id chooses between the Azure DevOps call and the Jira
 * call, and both receive the project's URL, username and password. A missing project or incomplete
 * settings produce an empty list, not an error. Handle throws for a null request before any async
 * work starts.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.TimeSheets;
using MediatR;
using Microsoft.EntityFrameworkCore;
using ApplicationExternalTaskApiType = SyraLix.Shared.Models.Projects.ProjectExternalTaskTracker;
namespace SyraLix.Application.TimeSheets.Queries.GetExternalTaskInfo;

public sealed class GetExternalTaskInfoQueryHandler : IRequestHandler<TimeSheetGetExternalTaskInfoQuery, List<ExternalTaskModel>>
{
    private readonly IApplicationDbContext _context;
    private readonly IExternalTaskTrackerProvider _externalTaskTrackerProvider;

    public GetExternalTaskInfoQueryHandler(
            IApplicationDbContext context,
            IExternalTaskTrackerProvider externalTaskTrackerProvider)
    {
        _context = context;
        _externalTaskTrackerProvider = externalTaskTrackerProvider;
    }

    public Task<List<ExternalTaskModel>> Handle(TimeSheetGetExternalTaskInfoQuery request, CancellationToken cancellationToken)
    {
        if (request is null)
        {
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));
        }

        return HandleInternal(request, cancellationToken);
    }

    private async Task<List<ExternalTaskModel>> HandleInternal(TimeSheetGetExternalTaskInfoQuery request, CancellationToken cancellationToken)
    {
        // Starts as an empty list, so every exit that skips the provider returns no tasks instead
        // of null.
        var result = new List<ExternalTaskModel>();

        // Unlike the time sheet handlers, this project lookup applies no role or author filter.
        var project = await _context.Projects.FirstOrDefaultAsync(p => p.Id == request.ProjectId, cancellationToken).ConfigureAwait(false);

        // The pattern "is null or <= 0" rejects a missing tracker id as well as zero and negative
        // ids, and a blank URL, username or password also stops the lookup.
        if (project is null || project.ExternalTaskTrackerId is null or <= 0
            || string.IsNullOrWhiteSpace(project.ExternalTaskTrackerApiUrl)
            || string.IsNullOrWhiteSpace(project.ExternalTaskTrackerApiUsername)
            || string.IsNullOrWhiteSpace(project.ExternalTaskTrackerApiPassword))
        {
            return result;
        }

        // A tracker id above zero that matches neither case leaves the empty list unchanged.
        switch (project.ExternalTaskTrackerId)
        {
            case (int)ApplicationExternalTaskApiType.VstsAzureDevops:

                // The provider's list replaces the empty one, and the request's external task id
                // is passed through unchanged.
                result = await _externalTaskTrackerProvider.GetTasksFromAzureDevops(
                    project.ExternalTaskTrackerApiUrl,
                    project.ExternalTaskTrackerApiUsername,
                    project.ExternalTaskTrackerApiPassword,
                    request.ExternalTaskId,
                    cancellationToken).ConfigureAwait(false);

                break;

            case (int)ApplicationExternalTaskApiType.Jira:

                result = await _externalTaskTrackerProvider.GetTasksFromJira(
                    project.ExternalTaskTrackerApiUrl,
                    project.ExternalTaskTrackerApiUsername,
                    project.ExternalTaskTrackerApiPassword,
                    request.ExternalTaskId,
                    cancellationToken).ConfigureAwait(false);

                break;
        }

        return result;
    }
}
