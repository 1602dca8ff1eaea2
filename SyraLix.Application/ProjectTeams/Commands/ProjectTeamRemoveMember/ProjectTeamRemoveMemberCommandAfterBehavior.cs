/*
 * Sends a notice to a user after they are removed from a project team. The remove-member handler
 * returns a model even when the user was not a member, so this post-processor runs in both cases.
 * It reloads the team with its project by the response's team id. If the team is found, it formats
 * the remove-member template and creates a notice addressed only to request.UserId.
 */
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.Notices;
using SyraLix.Shared.Models.ProjectTeams;
using MediatR.Pipeline;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.ProjectTeams.Commands.ProjectTeamRemoveMember;

public class ProjectTeamRemoveMemberCommandAfterBehavior : IRequestPostProcessor<ProjectTeamRemoveMemberCommand, ProjectTeamUserModel>
{
    private const int UserRemovedFromTeamNoticeType = (int)NoticeType.ProjectTeamRemoveMember;

    private readonly IApplicationDbContext _context;
    private readonly INoticeService _noticeService;

    public ProjectTeamRemoveMemberCommandAfterBehavior(IApplicationDbContext context, INoticeService noticeService)
    {
        _context = context;
        _noticeService = noticeService;
    }

    public async Task Process(ProjectTeamRemoveMemberCommand request, ProjectTeamUserModel response, CancellationToken cancellationToken)
    {
        // Project is included because its name is one of the two format arguments below.
        var projectTeam = await _context.ProjectTeams.Include(pt => pt.Project)
            .SingleOrDefaultAsync(pt => pt.Id == response.ProjectTeamId, cancellationToken).ConfigureAwait(false);

        if (projectTeam == null)
        {
            return;
        }

        // The team name fills argument 0 and the project name fills argument 1.
        var noticeMessage = string.Format(NoticeHelper.NoticeTypeMessages[UserRemovedFromTeamNoticeType], projectTeam.Name, projectTeam.Project.Name);
        await _noticeService.Create(UserRemovedFromTeamNoticeType, noticeMessage, new List<string>{ request.UserId }, cancellationToken);
    }
}
