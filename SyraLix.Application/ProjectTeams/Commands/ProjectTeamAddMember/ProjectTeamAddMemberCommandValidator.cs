/*
 * Declares the FluentValidation rules for the add-member command: the team id must be greater than
 * zero, and the user id must be non-empty and pass ValidationHelper.BeGuid.
 */
using SyraLix.Application.Common;
using SyraLix.Shared.Models.ProjectTeams;
using FluentValidation;

namespace SyraLix.Application.ProjectTeams.Commands.ProjectTeamAddMember;

public sealed class ProjectTeamAddMemberCommandValidator : AbstractValidator<ProjectTeamAddMemberCommand>
{
    private const string IdMustBeGuidValidatorText = "Идентификатор должен быть Guid.";
    
    public ProjectTeamAddMemberCommandValidator()
    {
        RuleFor(v => v.ProjectTeamId)
            .GreaterThan(0).WithMessage(_ => "Необходимо указать идентификатор объекта.");
        
        // Both checks share one message, so an empty id and a malformed one report the same text.
        RuleFor(v => v.UserId)
            .NotEmpty().WithMessage(_ => IdMustBeGuidValidatorText)
            .Must(ValidationHelper.BeGuid).WithMessage(_ => IdMustBeGuidValidatorText);
    }
}
