/*
 * Builds the EDM model that Program passes to AddOData for the api/odata route prefix. The
 * convention builder registers fifteen entity sets and one complex type, and infers keys and
 * properties from the model classes by convention. The string given to each set becomes its URL
 * segment, for example api/odata/UsersOdata.
 */
using Microsoft.OData.Edm;
using Microsoft.OData.ModelBuilder;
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

namespace SyraLix.Server.Infrastructure;

/// <summary>
/// Наборы OData под api/odata; имя набора совпадает с именем контроллера.
/// </summary>
public static class ODataModel
{
    public static IEdmModel Build()
    {
        var builder = new ODataConventionModelBuilder();
        // Registered as a complex type, so tags are serialized inline wherever they appear and
        // need no key or entity set of their own.
        builder.ComplexType<WorkItemTagModel>();
        builder.EntitySet<TimeSheetModel>("TimeSheetsOdata");
        builder.EntitySet<ProjectModel>("ProjectsOdata");
        builder.EntitySet<SubProjectModel>("SubProjectsOdata");
        builder.EntitySet<SubProjectCapacityModel>("SubProjectCapacitiesOdata");
        // The set name does not follow the type name, so ActivityModel is queried at
        // api/odata/TimeSheetActivitiesOdata. Changing the string changes the URL.
        builder.EntitySet<ActivityModel>("TimeSheetActivitiesOdata");
        builder.EntitySet<UserModel>("UsersOdata");
        builder.EntitySet<RoleModel>("RolesOdata");
        builder.EntitySet<OrganizationModel>("OrganizationsOdata");
        builder.EntitySet<WorkItemModel>("WorkItemsOdata");
        builder.EntitySet<WorkItemCommentModel>("WorkItemCommentsOdata");
        // NoticeUserModel is exposed as NoticesOdata, and clients must use that name.
        builder.EntitySet<NoticeUserModel>("NoticesOdata");
        builder.EntitySet<CashFlowActivityModel>("CashFlowActivitiesOdata");
        builder.EntitySet<CashFlowItemModel>("CashFlowItemsOdata");
        builder.EntitySet<BusinessCalendarItemModel>("BusinessCalendarItemsOdata");
        builder.EntitySet<MainScreenLinkModel>("MainScreenLinksOdata");
        // Finalizes the model. Program calls this once at startup when it registers the route
        // components.
        return builder.GetEdmModel();
    }
}
