/*
 * Configures the project list page: OData routes, field list and ordering, the commands built from
 * a project model, and two extra dialogs that reload the grid after a save.
 */
using Microsoft.AspNetCore.Components;
using SyraLix.Shared.Models.Projects;

namespace SyraLix.Client.Pages.Projects;

public class ProjectsListBase : BaseListCrudPage<ProjectModel, ProjectCreateCommand, ProjectUpdateCommand>
{
    [Inject] protected NavigationManager Navigation { get; set; } = default!;

    protected override string ObjectODataControllerRoute => ProjectModel.ObjectODataServiceRoute;
    protected override string SelectFieldsExpression => "Id,Name,Description,ApproverId,ApproverName,LogoContent,CustomerId,CustomerName,ExternalTaskTrackerId,ExternalTaskTrackerApiUrl,ExternalTaskTrackerApiUsername";
    protected override string DefaultOrderbyExpression => "Name";
    protected override string ObjectTitle => ProjectModel.ObjectTitle;
    protected override string ObjectControllerRoute => ProjectModel.ObjectServiceRoute;

    /// <summary>
    /// The create command carries no Id; the logo and external tracker fields are left out of both
    /// commands and are set through their own dialogs.
    /// </summary>
    protected override ProjectCreateCommand PrepareCreateModel(ProjectModel model) => new()
    {
        Name = model.Name, Description = model.Description, ApproverId = model.ApproverId, CustomerId = model.CustomerId
    };

    protected override ProjectUpdateCommand PrepareUpdateModel(ProjectModel model) => new()
    {
        Id = model.Id, Name = model.Name, Description = model.Description, ApproverId = model.ApproverId, CustomerId = model.CustomerId
    };

    protected async Task AddLogo(ProjectModel model)
    {
        // The dialog receives the project and a SubmitRoute ending in SetLogo.
        var saved = await dialogService.OpenAsync<SetProjectLogoForm>(ProjectModel.ObjectSetLogoText,
            new Dictionary<string, object> { ["Model"] = model, ["SubmitRoute"] = $"{ProjectModel.ObjectServiceRoute}/SetLogo" });
        // Only a result of true reloads the grid; false or any other result leaves it unchanged.
        if (saved is true)
        {
            await Grid.Reload();
        }
    }

    protected async Task SetExternalTaskTrackerParameters(ProjectModel model)
    {
        // This is passed as the UpdateActionRoute parameter; in a BaseCrudForm it replaces the
        // default Update action in the PUT route.
        var saved = await dialogService.OpenAsync<SetProjectExternalTaskTrackerParametersForm>(ProjectModel.SetExternalTaskTrackerParametersText,
            new Dictionary<string, object> { ["Model"] = model, ["UpdateActionRoute"] = "ProjectSetExternalTaskTrackerParameters" });
        if (saved is true)
        {
            await Grid.Reload();
        }
    }
}
