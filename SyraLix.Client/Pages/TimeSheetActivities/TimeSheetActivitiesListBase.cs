/*
 * Configures the shared list and CRUD page base for activities by giving it an OData route, the
 * fields to select, the default sort and a title, and by mapping an edited ActivityModel into
 * create and update commands. After the base initialization runs, it loads the current user's id
 * and whether the user holds either of two admin roles. Those two values drive the sub-project
 * filter and the per-row edit permission.
 */
using SyraLix.Shared;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.Activities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Radzen;
using Radzen.Blazor;
using SyraLix.Client.Services.Users;

namespace SyraLix.Client.Pages.TimeSheetActivities;

public class TimeSheetActivitiesListBase: BaseListCrudPage<ActivityModel,ActivityCreateCommand,ActivityUpdateCommand>
{
    
    protected override string ObjectODataControllerRoute => "TimeSheetActivitiesOdata";
    
    protected override string SelectFieldsExpression => "Id,Name,Description,SubProjectId,SubProjectName,ProjectName,ProjectApproverId";
    
    protected override string DefaultOrderbyExpression => "Name";
    protected override string ObjectTitle => "Активность";
    protected override string ObjectControllerRoute => "TimeSheetActivities";
    [Inject]
    IUserWasmService UserService { get; set; }

    protected string CurrentUserId { get; set; }
    protected bool IsCurrentUserAdmin { get; set; }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        CurrentUserId = await UserService.CurrentUserIdAsync();
        // Either role is enough. Because || short-circuits, the second role lookup runs only when
        // the first returns false.
        IsCurrentUserAdmin = await UserService.IsInRoleAsync(UserConstants.RoleNameAdmin) ||
            await UserService.IsInRoleAsync(UserConstants.RoleNameTimeSheetAdmin);
    }

    /// <summary>
    /// Admins get an empty filter. Any other user only sees sub-projects they approve, so a user id
    /// of u1 yields ProjectApproverId eq 'u1'.
    /// </summary>
    public string SubProjectsDefaultFilter =>
        IsCurrentUserAdmin ? "" : $"ProjectApproverId eq '{CurrentUserId}'";

    /// <summary>
    /// Lets a row be managed when the user approves its project or has admin rights.
    /// </summary>
    protected bool CanManageActivity(ActivityModel model) =>
        (model.ProjectApproverId == CurrentUserId || IsCurrentUserAdmin);
    
    protected void OnSubProjectChange(object value, ActivityModel model)
    {
        if (model != null)
        {
            // Expects a boxed long. A null selection is stored as 0.
            model.SubProjectId = ((long?)value ?? 0);
        }
    }

    /// <summary>
    /// Only the editable fields are sent. Display-only fields such as the project and approver
    /// names are not copied.
    /// </summary>
    protected override ActivityUpdateCommand PrepareUpdateModel(ActivityModel model) => new ActivityUpdateCommand()
    {
        Id = model.Id, Name = model.Name, Description = model.Description, 
        SubProjectId = model.SubProjectId
    };
    
    /// <summary>
    /// Same mapping as the update command, but without Id.
    /// </summary>
    protected override ActivityCreateCommand PrepareCreateModel(ActivityModel model) => new ActivityCreateCommand()
    {
        Name = model.Name, Description = model.Description, SubProjectId = model.SubProjectId
    };
}
