/*
 * Business calendar generation, editing and scheduler reads; the two writes need the
 * calendar-management policy on top of the inherited sign-in requirement.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using SyraLix.Shared.Constants;
using SyraLix.Shared.Models.BusinessCalendarItems;

namespace SyraLix.Server.Controllers;

public sealed class BusinessCalendarItemsController : ApiControllerBase
{
    [HttpPost("GenerateDataForYear")]
    [Authorize(Policy = SystemPermissionConstants.CanManageBusinessCalendar)]
    public Task<bool> GenerateDataForYear(BusinessCalendarItemGenerateDataForYearCommand command) => Send(command);

    [HttpPost("Update")]
    [Authorize(Policy = SystemPermissionConstants.CanManageBusinessCalendar)]
    public Task<BusinessCalendarItemModel> Update(BusinessCalendarItemUpdateCommand command) => Send(command);

    /// <summary>
    /// Only the inherited Authorize applies here, so any signed-in user may read scheduler data.
    /// </summary>
    [HttpPost("GetItemsForScheduler")]
    public Task<List<BusinessCalendarItemSchedulerModel>> GetItemsForScheduler(BusinessCalendarItemGetSchedulerDataQuery query) => Send(query);
}
