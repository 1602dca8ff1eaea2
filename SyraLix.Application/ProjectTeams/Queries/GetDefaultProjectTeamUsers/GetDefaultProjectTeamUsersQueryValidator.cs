/*
 * Requires a positive ProjectId, so 0 or a negative id is rejected with a message.
 */
using FluentValidation;
using SyraLix.Shared.Models.ProjectTeams;

namespace SyraLix.Application.ProjectTeams.Queries.GetDefaultProjectTeamUsers;

public sealed class GetDefaultProjectTeamUsersQueryValidator : AbstractValidator<GetDefaultProjectTeamUsersQuery>
{
    public GetDefaultProjectTeamUsersQueryValidator()
    {
        RuleFor(v => v.ProjectId)
            .GreaterThan(0)
            .WithMessage(_ => "Необходимо указать идентификатор объекта.");
    }
}
