/*
 * Adds a user to a project team as a MediatR handler and returns a model with the membership and
 * the user's name and email. Handle rejects a null request, then HandleInternal loads the team
 * with its member rows and loads the user, failing with NotFoundException if either is absent. It
 * inserts and saves a ProjectTeamUser row only when the user is not yet on the team. Repeating the
 * command for an existing member saves nothing but returns the same model.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.ProjectTeams;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.ProjectTeams.Commands.ProjectTeamAddMember;

public sealed class ProjectTeamAddMemberCommandHandler : IRequestHandler<ProjectTeamAddMemberCommand, ProjectTeamUserModel>
{
    private readonly IApplicationDbContext _context;

    public ProjectTeamAddMemberCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    /// <summary>
    /// Handle is not async, so a null request throws as soon as Handle is called rather than being
    /// stored in the returned task.
    /// </summary>
    public Task<ProjectTeamUserModel> Handle(ProjectTeamAddMemberCommand request, CancellationToken cancellationToken)
    {
        if (request is null)
        {
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));
        }
        
        return HandleInternal(request, cancellationToken);
    }

    private async Task<ProjectTeamUserModel> HandleInternal(ProjectTeamAddMemberCommand request, CancellationToken cancellationToken)
    {
        // The membership check below reads ProjectTeamUsers from this loaded entity;
        // SingleOrDefaultAsync throws if more than one team has the id.
        var projectTeam = await _context.ProjectTeams
            .Include(p => p.ProjectTeamUsers)
            .Include(p => p.TeamUsers)
            .SingleOrDefaultAsync(p => p.Id == request.ProjectTeamId, cancellationToken).ConfigureAwait(false);
        if (projectTeam is null)
        {
            throw new NotFoundException(nameof(ProjectTeam), request.ProjectTeamId);
        }

        var user = await _context.Users.SingleOrDefaultAsync(u => u.Id == request.UserId, cancellationToken).ConfigureAwait(false);
        if (user is null)
        {
            throw new NotFoundException(nameof(ApplicationUser), request.UserId);
        }

        // All is true for an empty collection, so the first member of a team is added. For members
        // with UserIds A and B, a request for C inserts a row, while a request for A skips both
        // the insert and the save.
        if (projectTeam.ProjectTeamUsers.All(u => u.UserId != request.UserId))
        {
            var projectTeamUser = new ProjectTeamUser
            {
                ProjectTeamId = request.ProjectTeamId,
                UserId = request.UserId,
            };

            await _context.ProjectTeamUsers.AddAsync(projectTeamUser, cancellationToken);
            await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
        }

        // The model is built from the request and the loaded user, not from the new row, so it is
        // identical whether or not a row was inserted.
        return new ProjectTeamUserModel
        {
            ProjectId = projectTeam.ProjectId,
            ProjectTeamId = projectTeam.Id,
            UserId = request.UserId,
            LastName = user.LastName,
            FirstName = user.FirstName,
            MidName = user.MidName,
            Email = user.Email,
        };
    }
}
