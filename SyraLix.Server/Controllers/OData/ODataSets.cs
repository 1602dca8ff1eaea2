/*
 * Exposes entity sets as OData endpoints. Each one projects database rows onto a shared model
 * through a mapper expression. Most controllers only override Query and leave request handling to
 * ODataSetController. Timesheets, users and roles derive from ODataController directly and apply
 * the query options themselves. Timesheets and notices narrow rows by the signed-in user's
 * NameIdentifier claim before projecting, and cash-flow items require the CanViewCashFlow policy.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Query.Wrapper;
using Microsoft.AspNetCore.OData.Results;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using SyraLix.Application.Common.Mappings;
using SyraLix.Infrastructure.Persistence;
using SyraLix.Shared;
using SyraLix.Shared.Constants;
using SyraLix.Shared.Models.Activities;
using SyraLix.Shared.Models.BusinessCalendarItems;
using SyraLix.Shared.Models.CashFlowActivities;
using SyraLix.Shared.Models.CashFlowItems;
using SyraLix.Shared.Models.MainScreenLink;
using SyraLix.Shared.Models.Notices;
using SyraLix.Shared.Models.Organizations;
using SyraLix.Shared.Models.Projects;
using SyraLix.Shared.Models.SubProjectCapacities;
using SyraLix.Shared.Models.SubProjects;
using SyraLix.Shared.Models.TimeSheets;
using SyraLix.Shared.Models.Users;
using SyraLix.Shared.Models.WorkItems;

namespace SyraLix.Server.Controllers.OData;

public sealed class ProjectsOdataController(ApplicationDbContext context) : ODataSetController<ProjectModel>(context)
{
    /// <summary>
    /// Query returns an expression projection, so anything composed onto it stays part of the
    /// database query. Every set controller below repeats this pattern with its own mapper.
    /// </summary>
    protected override IQueryable<ProjectModel> Query() => Context.Projects.Select(ProjectMappers.MapToModelExpr);
}

public sealed class SubProjectsOdataController(ApplicationDbContext context) : ODataSetController<SubProjectModel>(context)
{
    protected override IQueryable<SubProjectModel> Query() => Context.SubProjects.Select(SubProjectMappers.MapToModelExpr);
}

public sealed class SubProjectCapacitiesOdataController(ApplicationDbContext context) : ODataSetController<SubProjectCapacityModel>(context)
{
    protected override IQueryable<SubProjectCapacityModel> Query() => Context.SubProjectCapacities.Select(SubProjectCapacityMappers.MapToModelExpr);
}

public sealed class TimeSheetActivitiesOdataController(ApplicationDbContext context) : ODataSetController<ActivityModel>(context)
{
    protected override IQueryable<ActivityModel> Query() => Context.TimeSheetActivities.Select(ActivityMappers.MapToModelExpr);
}

public sealed class OrganizationsOdataController(ApplicationDbContext context) : ODataSetController<OrganizationModel>(context)
{
    protected override IQueryable<OrganizationModel> Query() => Context.Organizations.Select(OrganizationMappers.MapToModelExpr);
}

public sealed class CashFlowActivitiesOdataController(ApplicationDbContext context) : ODataSetController<CashFlowActivityModel>(context)
{
    protected override IQueryable<CashFlowActivityModel> Query() => Context.CashFlowActivities.Select(CashFlowActivityMappers.MapToModelExpr);
}

/// <summary>
/// The policy admits only the admin and finance manager roles listed in
/// SystemPermissionConstants.PolicyRoles.
/// </summary>
[Authorize(Policy = SystemPermissionConstants.CanViewCashFlow)]
public sealed class CashFlowItemsOdataController(ApplicationDbContext context) : ODataSetController<CashFlowItemModel>(context)
{
    protected override IQueryable<CashFlowItemModel> Query() => Context.CashFlowItems.Select(CashFlowItemMappers.MapToModelExpr);
}

public sealed class BusinessCalendarItemsOdataController(ApplicationDbContext context) : ODataSetController<BusinessCalendarItemModel>(context)
{
    protected override IQueryable<BusinessCalendarItemModel> Query() => Context.BusinessCalendarItems.Select(BusinessCalendarItemMappers.MapToModelExpr);
}

/// <summary>
/// These links can be read without signing in. AdminTests reads them with an anonymous client.
/// </summary>
[AllowAnonymous]
public sealed class MainScreenLinksOdataController(ApplicationDbContext context) : ODataSetController<MainScreenLinkModel>(context)
{
    protected override IQueryable<MainScreenLinkModel> Query() => Context.MainScreenLinks.Select(MainScreenLinkMappers.MapToModelExpr);
}

public sealed class WorkItemCommentsOdataController(ApplicationDbContext context) : ODataSetController<WorkItemCommentModel>(context)
{
    protected override IQueryable<WorkItemCommentModel> Query() => Context.WorkItemComments.Select(WorkItemMappers.CommentToModelExpr);
}

public sealed class WorkItemsOdataController(ApplicationDbContext context) : ODataSetController<WorkItemModel>(context)
{
    protected override IQueryable<WorkItemModel> Query() => Context.WorkItems.Select(WorkItemMappers.MapToModelExpr);
}

/// <summary>
/// Таймшиты: пользователь видит свои, утверждающий — и таймшиты своих проектов, администраторы — все.
/// Итоги $apply (groupby/aggregate) уходят простым массивом JSON: так их читает клиент.
/// </summary>
[Authorize]
public sealed class TimeSheetsOdataController(ApplicationDbContext context) : ODataController
{
    private IQueryable<TimeSheetModel> Query()
    {
        var query = context.TimeSheets.AsQueryable();
        // Only the admin and timesheet admin roles skip the filter. Example: an approver of
        // project P gets their own sheets plus every sheet on P, but nobody else's sheets on other
        // projects.
        if (!User.IsInRole(UserConstants.RoleNameAdmin) && !User.IsInRole(UserConstants.RoleNameTimeSheetAdmin))
        {
            var userId = User.FindFirstValue(ClaimTypes.NameIdentifier);
            query = query.Where(ts => ts.AuthorId == userId || ts.Project.ApproverId == userId);
        }

        // The filter runs on entities before projection, so the condition can reach
        // Project.ApproverId through navigation.
        return query.Select(TimeSheetMappers.MapToModelExpr);
    }

    public IActionResult Get(ODataQueryOptions<TimeSheetModel> options)
    {
        var settings = new ODataQuerySettings();
        if (options.Apply is null)
        {
            // Without $apply, all query options are applied to the filtered query and the result
            // goes out through Ok.
            return Ok(options.ApplyTo(Query(), settings));
        }

        // In this branch only the $apply clause is run, so $filter, $orderby or $top sent with it
        // are not applied. ToList executes the grouped query before serializing.
        var rows = options.Apply.ApplyTo(Query(), settings).Cast<DynamicTypeWrapper>().ToList();
        // Each row's Values dictionary is keyed by group-by properties and aggregate aliases.
        // Example: groupby((X), aggregate(Y with sum as Total)) gives objects with keys X and
        // Total.
        return new JsonResult(rows.Select(row => row.Values));
    }

    /// <summary>
    /// Goes through the same filtered Query, so a key outside the caller's rows gives an empty
    /// SingleResult, which EnableQuery answers with not found.
    /// </summary>
    [EnableQuery]
    public SingleResult<TimeSheetModel> Get(long key) => SingleResult.Create(Query().Where(m => m.Id == key));
}

/// <summary>
/// Уведомления текущего пользователя.
/// </summary>
public sealed class NoticesOdataController(ApplicationDbContext context) : ODataSetController<NoticeUserModel>(context)
{
    protected override IQueryable<NoticeUserModel> Query()
    {
        // Only notices that have a queue item for this user are kept. The user id is also passed
        // into the mapper so each row is built for this recipient.
        var userId = User.FindFirstValue(ClaimTypes.NameIdentifier)!;
        return Context.Notices
            .Where(n => n.NoticeQueueItems.Any(q => q.RecipientId == userId))
            .Select(NoticeMappers.MapToRegistryModelExpr(userId));
    }
}

/// <summary>
/// Any signed-in user may read users; no policy is required.
/// </summary>
[Authorize]
public sealed class UsersOdataController(ApplicationDbContext context) : ODataController
{
    /// <summary>
    /// MaxTop makes the query reject a $top above 1000.
    /// </summary>
    [EnableQuery(MaxTop = 1000)]
    public IQueryable<UserModel> Get() => context.Users.Select(UserMappers.MapToModelExpr);

    /// <summary>
    /// Reuses the list query and narrows it by Id.
    /// </summary>
    [EnableQuery]
    public SingleResult<UserModel> Get(string key) => SingleResult.Create(Get().Where(u => u.Id == key));
}

[Authorize]
public sealed class RolesOdataController(ApplicationDbContext context) : ODataController
{
    [EnableQuery(MaxTop = 1000)]
    public IQueryable<RoleModel> Get() => context.Roles.Select(RoleMappers.MapToModelExpr);
}
