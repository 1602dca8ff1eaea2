/*
 * Returns the members of a project's default team, sorted by last name. If the project has no
 * default team yet, the query first creates one holding the project's approver and saves it. This
 * means a read request can write to the database. An unknown project id raises NotFoundException.
 * Members are selected from every team of the project flagged IsDefault, so if there were two such
 * teams, both teams' members would be returned.
 */
using SyraLix.Domain.Core.Entities;

namespace SyraLix.Application.ProjectTeams.Queries.GetDefaultProjectTeamUsers;

using Application.Common.Exceptions;
using Application.Common.Interfaces;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Shared.Models.ProjectTeams;

public sealed class GetDefaultProjectTeamUsersQueryHandler : IRequestHandler<GetDefaultProjectTeamUsersQuery, List<ProjectTeamUserModel>>
{
    private readonly IApplicationDbContext _context;
    /// <summary>
    /// This name is given to any default team that the handler creates itself.
    /// </summary>
    private const string DefaultTeamName = "Команда по умолчанию";

    public GetDefaultProjectTeamUsersQueryHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public Task<List<ProjectTeamUserModel>> Handle(GetDefaultProjectTeamUsersQuery request, CancellationToken cancellationToken)
    {
        if (request == null)
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));

        return HandleInternal(request, cancellationToken);
    }

    private async Task<List<ProjectTeamUserModel>> HandleInternal(GetDefaultProjectTeamUsersQuery request, CancellationToken cancellationToken)
    {
        // ProjectTeams is included so the IsDefault check below sees the project's existing teams.
        Project project = await _context.Projects.Include(p => p.ProjectTeams).SingleOrDefaultAsync(p => p.Id == request.ProjectId, cancellationToken).ConfigureAwait(false);
        if (project is null)
            throw new NotFoundException(nameof(Project), request.ProjectId);

        // Example: a project with teams {A, not default} gets a new default team. A later call
        // finds it and skips this block.
        if(project.ProjectTeams.Any(t => t.IsDefault) == false)
        {
            var newTeam = new ProjectTeam
            {
                IsDefault = true,
                ProjectId = request.ProjectId,
                Name = DefaultTeamName,
                ProjectTeamUsers = new List<ProjectTeamUser>
                {
                    new()
                    {
                        // The approver becomes the only initial member, so the first result
                        // contains just that user.
                        UserId = project.ApproverId,
                    }
                }
            };
            _context.ProjectTeams.Add(newTeam);
            // Saving must happen before the query below, because that query reads from the
            // database and would not see the unsaved team.
            await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
        }
        
        // The result is projected directly to models, so the Include calls do not change the rows
        // or columns the query returns.
        return await _context.ProjectTeamUsers.Include(p => p.ProjectTeam).Include(p => p.User)
            .Where(p => p.ProjectTeam.ProjectId == request.ProjectId && p.ProjectTeam.IsDefault)
            .OrderBy(p => p.User.LastName)
            .Select(p => new ProjectTeamUserModel
            {
                ProjectId = p.ProjectTeam.ProjectId,
                ProjectTeamId = p.ProjectTeam.Id,
                UserId = p.User.Id,
                LastName = p.User.LastName,
                FirstName = p.User.FirstName,
                MidName = p.User.MidName,
                Email = p.User.Email
            }).ToListAsync(cancellationToken).ConfigureAwait(false);
    }
}
