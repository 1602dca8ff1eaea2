/*
 * Configures the generic list CRUD page for organizations: it gives the OData route, the selected
 * fields, the default sort by name, the display title and the REST route. It also maps an edited
 * OrganizationModel into create and update commands.
 */
using SyraLix.Shared.Models.Organizations;

namespace SyraLix.Client.Pages.Organizations;

public class OrganizationsListBase : BaseListCrudPage<OrganizationModel, OrganizationCreateCommand, OrganizationUpdateCommand>
{
    protected override string ObjectODataControllerRoute => "OrganizationsOdata";
    protected override string SelectFieldsExpression => "Id,Name,Description";
    protected override string DefaultOrderbyExpression => "Name";
    protected override string ObjectTitle => "Организация";
    protected override string ObjectControllerRoute => "Organizations";

    protected override OrganizationCreateCommand PrepareCreateModel(OrganizationModel model) => new OrganizationCreateCommand { Name = model.Name, Description = model.Description };
    /// <summary>
    /// Unlike the create mapping, the update command also carries the Id. Name and Description are
    /// copied unchanged in both mappings.
    /// </summary>
    protected override OrganizationUpdateCommand PrepareUpdateModel(OrganizationModel model) => new OrganizationUpdateCommand { Id = model.Id, Name = model.Name, Description = model.Description };
}
