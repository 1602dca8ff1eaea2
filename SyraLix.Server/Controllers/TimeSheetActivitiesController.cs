/*
 * Create, update and delete for time sheet activities, each requiring the activity-management
 * policy besides sign-in.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using SyraLix.Shared.Constants;
using SyraLix.Shared.Models.Activities;

namespace SyraLix.Server.Controllers;

public sealed class TimeSheetActivitiesController : ApiControllerBase
{
    [HttpPost("Create")]
    [Authorize(Policy = SystemPermissionConstants.CanManageActivities)]
    public Task<ActivityModel> Create(ActivityCreateCommand command) => Send(command);

    [HttpPost("Update")]
    [Authorize(Policy = SystemPermissionConstants.CanManageActivities)]
    public Task<ActivityModel> Update(ActivityUpdateCommand command) => Send(command);

    /// <summary>
    /// Builds the delete command from the route id, which must parse as a long, and returns the
    /// long the handler yields.
    /// </summary>
    [HttpDelete("Delete/{id:long}")]
    [Authorize(Policy = SystemPermissionConstants.CanManageActivities)]
    public Task<long> Delete(long id) => Send(new ActivityDeleteCommand { Id = id });
}
