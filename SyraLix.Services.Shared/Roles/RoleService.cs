/*
 * Retrieves a reduced role list, with only Id and Name, from the OData RolesOdata set via the
 * shared GetItemsDictionaryAsync extension.
 */
using SyraLix.Services.Shared.Extensions;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.Users;
using System.Net.Http;
using System.Threading.Tasks;

namespace SyraLix.Services.Shared.Roles;

public sealed class RoleService : IRoleService
{
    private readonly HttpClient _httpClient;

    public RoleService(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    /// <summary>
    /// Unlike the other short-list methods, this one takes no filter parameter and passes an empty
    /// string in the filter position. Name is passed as the separate field argument, along with a
    /// Russian entity label.
    /// </summary>
    public Task<ApiResponseModel<ODataResponceModel<RoleModel>>> GetItemsShortAsync()
    {
        return _httpClient.GetItemsDictionaryAsync<RoleModel>("odata/RolesOdata",
                                                              $"{nameof(RoleModel.Id)}," +
                                                              $"{nameof(RoleModel.Name)}",
                                                              nameof(RoleModel.Name),
                                                              "Роль",
                                                              "");
    }
}
