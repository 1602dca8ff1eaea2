/*
 * Sets up an OData-backed list-and-edit page for project stages on top of the shared CRUD base: it
 * supplies the routes, the selected fields, the default sort and the title, and maps an edited
 * model to create or update commands. On initialization it looks up the current user's id and
 * whether they hold either admin role. It keeps both for the project picker filter and the per-row
 * permission check. Whenever parameters are set and ProjectId is positive, the list is narrowed to
 * that project and the grid is reloaded.
 */
using Radzen;
using SyraLix.Shared;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.Projects;
using SyraLix.Shared.Models.SubProjects;
using SyraLix.Client.Pages.Components;
using SyraLix.Client.Services.Users;
using Microsoft.AspNetCore.Components;
using System.Text;

namespace SyraLix.Client.Pages.SubProjects;

public class SubProjectsListBase : BaseListCrudPage<SubProjectModel,
    SubProjectCreateCommand,
    SubProjectUpdateCommand>
{
    /// <summary>
    /// Zero or a negative value means no project scope, so neither the list filter nor the project
    /// picker filter is narrowed by project.
    /// </summary>
    [Parameter]
    public long ProjectId { get; set; } = 0;

    protected override string ObjectODataControllerRoute => "SubProjectsOdata";

    /// <summary>
    /// Built with nameof, so renaming a model property updates this field list instead of silently
    /// breaking it.
    /// </summary>
    protected override string SelectFieldsExpression => $"{nameof(SubProjectModel.Id)},{nameof(SubProjectModel.Name)},{nameof(SubProjectModel.Description)},{nameof(SubProjectModel.ProjectId)},{nameof(SubProjectModel.ProjectName)},{nameof(SubProjectModel.ProjectApproverId)},{nameof(SubProjectModel.StartDate)},{nameof(SubProjectModel.EndDate)},{nameof(SubProjectModel.Budget)},{nameof(SubProjectModel.ActSigningForecastDate)},{nameof(SubProjectModel.ActSigningDate)}";

    protected override string DefaultOrderbyExpression => nameof(SubProjectModel.Name);

    protected override string ObjectTitle => "Этап проекта";

    protected override string ObjectControllerRoute => "SubProjects";

    [Inject]
    private IUserWasmService UserService { get; set; } = null!;

    protected DictionaryDropDownDataGrid ProjectsGrid { get; set; }

    protected string? CurrentUserId { get; set; }
    protected bool IsCurrentUserAdmin { get; set; }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();

        CurrentUserId = await UserService.CurrentUserIdAsync();
        // The second role is queried only when the first is missing, and either one sets
        // IsCurrentUserAdmin.
        var isAdmin = await UserService.IsInRoleAsync(UserConstants.RoleNameAdmin);

        if (!isAdmin)
        {
            isAdmin = await UserService.IsInRoleAsync(UserConstants.RoleNameTimeSheetAdmin);
        }

        IsCurrentUserAdmin = isAdmin;
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        await SetDefaultFilterAsync();
    }

    protected string ProjectsDefaultFilter
    {
        get
        {
            var result = new StringBuilder();

            // Non-admins only see projects they approve; the id is quoted because it is compared
            // as a string.
            if (!IsCurrentUserAdmin)
            {
                // Только проекты, где текущий пользователь является согласующим
                result.Append($"{nameof(ProjectModel.ApproverId)} eq '{CurrentUserId}'");
            }

            // Только проекты, которые совпадают с проектом этапа
            var filterByProject = ProjectId > 0 ?
                $"{nameof(ProjectModel.Id)} eq {ProjectId}" : string.Empty;

            // For a non-admin "u1" with ProjectId 5 this yields "ApproverId eq 'u1' and Id eq 5",
            // for an admin with ProjectId 5 "Id eq 5", and for an admin with ProjectId 0 an empty
            // string.
            if (result.Length > 0)
            {
                if (!String.IsNullOrWhiteSpace(filterByProject))
                {
                    result.Append(" and ");
                    result.Append(filterByProject);
                }
            }
            else
            {
                result.Append(filterByProject);
            }

            return result.ToString();
        }
    }

    /// <summary>
    /// ProjectName and ProjectApproverId are read-only display fields, so they are not copied into
    /// the command.
    /// </summary>
    protected override SubProjectUpdateCommand PrepareUpdateModel(SubProjectModel model)
    {
        return new SubProjectUpdateCommand()
        {
            Id = model.Id,
            Name = model.Name,
            Description = model.Description,
            ProjectId = model.ProjectId,
            StartDate = model.StartDate,
            EndDate = model.EndDate,
            Budget = model.Budget,
            ActSigningForecastDate = model.ActSigningForecastDate,
            ActSigningDate = model.ActSigningDate,
        };
    }

    protected override SubProjectCreateCommand PrepareCreateModel(SubProjectModel model)
    {
        return new SubProjectCreateCommand()
        {
            Name = model.Name,
            Description = model.Description,
            ProjectId = model.ProjectId,
            StartDate = model.StartDate,
            EndDate = model.EndDate,
            Budget = model.Budget,
            ActSigningForecastDate = model.ActSigningForecastDate,
            ActSigningDate = model.ActSigningDate
        };
    }

    protected bool CanManageSubProject(string projectApproverId)
    {
        // Rows whose project is approved by the current user stay editable, and admins can edit
        // every row.
        return projectApproverId == CurrentUserId || IsCurrentUserAdmin;
    }

    protected void OnProjectChange(object value, SubProjectModel model)
    {
        if (model != null)
        {
            // A cleared selection arrives as null and is stored as 0.
            model.ProjectId = ((long?)value ?? 0);
        }
    }

    private async Task SetDefaultFilterAsync()
    {
        // Without a positive ProjectId this method leaves DefaultFilter exactly as it was.
        if (ProjectId <= 0)
        {
            return;
        }

        DefaultFilter = $"{nameof(SubProjectModel.ProjectId)} eq {ProjectId}";

        // Grid can still be null before the component renders, so the reload is skipped then.
        if (this.Grid != null)
        {
            await Grid.Reload();
        }
    }
}
