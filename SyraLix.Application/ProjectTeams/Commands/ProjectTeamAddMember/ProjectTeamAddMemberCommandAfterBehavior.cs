/*
 * Sends a notice to a user after they are added to a project team. MediatR runs this
 * post-processor after the add-member handler and passes it that handler's result. It reloads the
 * team and its project using the team id in the response. If the team exists, it fills in the
 * message template for the add-member notice type and creates the notice for the added user only.
 */
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.Notices;
using SyraLix.Shared.Models.ProjectTeams;
using MediatR.Pipeline;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.ProjectTeams.Commands.ProjectTeamAddMember;

public class ProjectTeamAddMemberCommandAfterBehavior : IRequestPostProcessor<ProjectTeamAddMemberCommand, ProjectTeamUserModel>
{
    private const int UserAddedInTeamNoticeType = (int)NoticeType.ProjectTeamAddMember;

    private readonly IApplicationDbContext _context;
    private readonly INoticeService _noticeService;

    public ProjectTeamAddMemberCommandAfterBehavior(IApplicationDbContext context, INoticeService noticeService)
    {
        _context = context;
        _noticeService = noticeService;
    }

    public async Task Process(ProjectTeamAddMemberCommand request, ProjectTeamUserModel response, CancellationToken cancellationToken)
    {
        // Include loads Project so that its name can go into the message. Without it, Project
        // would not be loaded by this query.
        var projectTeam = await _context.ProjectTeams.Include(pt => pt.Project)
            .SingleOrDefaultAsync(pt => pt.Id == response.ProjectTeamId, cancellationToken).ConfigureAwait(false);

        // If the team is no longer found, no notice is created and no error is raised.
        if (projectTeam == null)
        {
            return;
        }
        
        // The template is filled with the team name as argument 0 and the project name as argument
        // 1.
        var noticeMessage = string.Format(NoticeHelper.NoticeTypeMessages[UserAddedInTeamNoticeType], projectTeam.Name, projectTeam.Project.Name);
        await _noticeService.Create(UserAddedInTeamNoticeType, noticeMessage, new List<string>{ request.UserId }, cancellationToken);
    }
}
