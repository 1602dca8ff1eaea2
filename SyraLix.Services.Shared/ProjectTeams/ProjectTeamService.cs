/*
 * Exposes three project-team operations, each a single POST through the PostAsync extension on
 * HttpClient. That extension takes the request object, a relative endpoint path and a display
 * label, and returns an ApiResponseModel of the result type named in its generic arguments. No
 * validation happens here: the query or command is sent as given, and all three calls pass the
 * same label.
 */
using SyraLix.Services.Shared.Extensions;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.ProjectTeams;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace SyraLix.Services.Shared.ProjectTeams;

public sealed class ProjectTeamService : IProjectTeamService
{
    private readonly HttpClient _httpClient;

    public ProjectTeamService(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    /// <summary>
    /// The first generic argument is the request type that is sent. The second,
    /// List&lt;ProjectTeamUserModel&gt;, is the result type the caller gets back.
    /// </summary>
    public Task<ApiResponseModel<List<ProjectTeamUserModel>>> GetDefaultProjectTeamUsersAsync(GetDefaultProjectTeamUsersQuery query)
    {
        return _httpClient.PostAsync<GetDefaultProjectTeamUsersQuery, List<ProjectTeamUserModel>>(query,
                                                                                                   "ProjectTeams/GetDefaultProjectTeamUsers",
                                                                                                   "Команда проекта");
    }

    /// <summary>
    /// AddMember returns the single team member entry as a ProjectTeamUserModel rather than a list.
    /// </summary>
    public Task<ApiResponseModel<ProjectTeamUserModel>> AddMemberAsync(ProjectTeamAddMemberCommand command)
    {
        return _httpClient.PostAsync<ProjectTeamAddMemberCommand, ProjectTeamUserModel>(command,
                                                                                        "ProjectTeams/AddMember",
                                                                                        "Команда проекта");
    }

    /// <summary>
    /// Removal also uses POST rather than DELETE and yields a single ProjectTeamUserModel, the same
    /// result shape as AddMemberAsync.
    /// </summary>
    public Task<ApiResponseModel<ProjectTeamUserModel>> RemoveMemberAsync(ProjectTeamRemoveMemberCommand command)
    {
        return _httpClient.PostAsync<ProjectTeamRemoveMemberCommand, ProjectTeamUserModel>(command,
                                                                                           "ProjectTeams/RemoveMember",
                                                                                           "Команда проекта");
    }
}
