/*
 * Declares the contract for project teams: fetching the default team users for a query, and adding
 * or removing a member.
 */
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.ProjectTeams;

namespace SyraLix.Services.Shared.ProjectTeams;

public interface IProjectTeamService
{
    Task<ApiResponseModel<List<ProjectTeamUserModel>>> GetDefaultProjectTeamUsersAsync(GetDefaultProjectTeamUsersQuery query);
    /// <summary>
    /// Adding and removing each answer with the affected ProjectTeamUserModel rather than the whole
    /// team list.
    /// </summary>
    Task<ApiResponseModel<ProjectTeamUserModel>> AddMemberAsync(ProjectTeamAddMemberCommand command);
    Task<ApiResponseModel<ProjectTeamUserModel>> RemoveMemberAsync(ProjectTeamRemoveMemberCommand command);
}
