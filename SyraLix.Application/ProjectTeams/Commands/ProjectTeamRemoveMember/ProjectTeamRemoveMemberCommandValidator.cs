/*
 * Validates the remove-member command before it is handled. The team id must be positive and
 * UserId must be non-empty and pass ValidationHelper.BeGuid.
 */
using FluentValidation;
using SyraLix.Application.Common;
using SyraLix.Shared.Models.ProjectTeams;

namespace SyraLix.Application.ProjectTeams.Commands.ProjectTeamRemoveMember;

public sealed class ProjectTeamRemoveMemberCommandValidator : AbstractValidator<ProjectTeamRemoveMemberCommand>
{
    public ProjectTeamRemoveMemberCommandValidator()
    {
        RuleFor(v => v.ProjectTeamId)
            .GreaterThan(0)
            .WithMessage(_ => "Необходимо указать идентификатор объекта.");
        // An empty UserId and one that fails BeGuid both report the same message.
        RuleFor(v => v.UserId)
            .NotEmpty()
            .WithMessage(_ => IdMustBeGuidValidatorText)
            .Must(ValidationHelper.BeGuid)
            .WithMessage(_ => IdMustBeGuidValidatorText);
    }
    
    private const string IdMustBeGuidValidatorText = "Идентификатор должен быть Guid.";
}
