/*
 * Removes a user's membership link from a project team and returns a model describing that user
 * and team. The team must exist and the user must exist, otherwise NotFoundException is thrown. If
 * the user is not in the team, nothing is deleted and nothing is saved, but the same model is
 * still returned. The returned ProjectTeamId is what the remove-member post-processor uses to look
 * up the team for its notice.
 */
using SyraLix.Domain.Core.Entities;

namespace SyraLix.Application.ProjectTeams.Commands.ProjectTeamRemoveMember;

using Application.Common.Exceptions;
using Application.Common.Interfaces;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Shared.Models.ProjectTeams;

public sealed class ProjectTeamRemoveMemberCommandHandler : IRequestHandler<ProjectTeamRemoveMemberCommand, ProjectTeamUserModel>
{
    private readonly IApplicationDbContext _context;

    public ProjectTeamRemoveMemberCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public Task<ProjectTeamUserModel> Handle(ProjectTeamRemoveMemberCommand request, CancellationToken cancellationToken)
    {
        // The null check sits outside the async method, so the exception is thrown when Handle is
        // called rather than stored in the returned task.
        if (request == null)
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));

        return HandleInternal(request, cancellationToken);
    }

    private async Task<ProjectTeamUserModel> HandleInternal(ProjectTeamRemoveMemberCommand request, CancellationToken cancellationToken)
    {
        var projectTeam = await _context.ProjectTeams.Include(p => p.ProjectTeamUsers)
            .Include(p => p.TeamUsers).SingleOrDefaultAsync(p => p.Id == request.ProjectTeamId, cancellationToken).ConfigureAwait(false);

        if (projectTeam == null)
            throw new NotFoundException(nameof(ProjectTeam), request.ProjectTeamId);

        var user = await _context.Users.SingleOrDefaultAsync(u => u.Id == request.UserId, cancellationToken).ConfigureAwait(false);
        if (user == null)
            throw new NotFoundException(nameof(ApplicationUser), request.UserId);

        // Membership is looked up in the loaded ProjectTeamUsers collection, not with a separate
        // query.
        var projectTeamUser = projectTeam.ProjectTeamUsers.FirstOrDefault(u => u.UserId == request.UserId);
        // When no link exists, the call has no effect on data and behaves as a no-op that still
        // succeeds.
        if (projectTeamUser != null)
        {
            _context.ProjectTeamUsers.Remove(projectTeamUser);
            await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
        }

        return new ProjectTeamUserModel
        {
            ProjectId = projectTeam.ProjectId,
            ProjectTeamId = projectTeam.Id,
            UserId = request.UserId,
            LastName = user.LastName,
            FirstName = user.FirstName,
            MidName = user.MidName,
            Email = user.Email
        };
    }
}
