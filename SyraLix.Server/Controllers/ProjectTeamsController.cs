/*
 * Reads default team members and adds or removes team members; only the inherited sign-in
 * requirement applies.
 */
using Microsoft.AspNetCore.Mvc;
using SyraLix.Shared.Models.ProjectTeams;

namespace SyraLix.Server.Controllers;

public sealed class ProjectTeamsController : ApiControllerBase
{
    [HttpPost("GetDefaultProjectTeamUsers")]
    public Task<List<ProjectTeamUserModel>> GetDefaultProjectTeamUsers(GetDefaultProjectTeamUsersQuery query) => Send(query);

    /// <summary>
    /// Both member commands return a member model from the handler.
    /// </summary>
    [HttpPost("AddMember")]
    public Task<ProjectTeamUserModel> AddMember(ProjectTeamAddMemberCommand command) => Send(command);

    [HttpPost("RemoveMember")]
    public Task<ProjectTeamUserModel> RemoveMember(ProjectTeamRemoveMemberCommand command) => Send(command);
}
