/*
 * Create, update and delete for cash flow activities, each forwarded as a MediatR command and each
 * guarded by the cash-flow viewing policy.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using SyraLix.Shared.Constants;
using SyraLix.Shared.Models.CashFlowActivities;

namespace SyraLix.Server.Controllers;

public sealed class CashFlowActivitiesController : ApiControllerBase
{
    [HttpPost("Create")]
    [Authorize(Policy = SystemPermissionConstants.CanViewCashFlow)]
    public Task<CashFlowActivityModel> Create(CashFlowActivityCreateCommand command) => Send(command);

    [HttpPost("Update")]
    [Authorize(Policy = SystemPermissionConstants.CanViewCashFlow)]
    public Task<CashFlowActivityModel> Update(CashFlowActivityUpdateCommand command) => Send(command);

    /// <summary>
    /// The long route constraint means a non-numeric id matches no route; the reply is the id the
    /// handler returns.
    /// </summary>
    [HttpDelete("Delete/{id:long}")]
    [Authorize(Policy = SystemPermissionConstants.CanViewCashFlow)]
    public Task<long> Delete(long id) => Send(new CashFlowActivityDeleteCommand { Id = id });
}
