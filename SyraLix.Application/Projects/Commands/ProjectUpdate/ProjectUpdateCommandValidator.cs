/*
 * Validation rules for updating a project: a positive Id, a non-empty name within
 * ProjectModel.NameMaxLength, a name not used by any other project, and an approver id.
 */
using FluentValidation;

using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.Projects;

using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.Projects.Commands.ProjectUpdate;

public sealed class ProjectUpdateCommandValidator : AbstractValidator<ProjectUpdateCommand>
{
    private const string NameExistsValidatorText = "Указанное название уже существует.";
    private const string ApproverIdRequiredValidatorText = "Необходимо указать РП.";

    private readonly IApplicationDbContext _context;

    public ProjectUpdateCommandValidator(IApplicationDbContext context)
    {
        _context = context;

        RuleFor(v => v.Id)
            .GreaterThan(0)
            .WithMessage(_ => "Необходимо указать идентификатор объекта.");

        RuleFor(v => v.Name)
            .NotEmpty()
            .WithMessage(_ => "Название обязательно для заполнения.")
            .MaximumLength(ProjectModel.NameMaxLength)
            .WithMessage(_ => $"Название не должно превышать {ProjectModel.NameMaxLength} символов");

        // The uniqueness rule is attached to the whole command because it needs both Id and Name.
        // Leaving out the project's own Id lets a project keep its current name.
        RuleFor(v => v)
            .MustAsync(BeUniqueTitle)
            .WithMessage(_ => NameExistsValidatorText);

        RuleFor(v => v.ApproverId)
            .NotEmpty()
            .WithMessage(_ => ApproverIdRequiredValidatorText);
    }

    /// <summary>
    /// Renaming project 3 to a name held only by project 3 passes, while a name held by project 5
    /// fails; with no other projects, AllAsync returns true.
    /// </summary>
    private Task<bool> BeUniqueTitle(ProjectUpdateCommand command, CancellationToken cancellationToken)
    {
        return _context.Projects.Where(p => p.Id != command.Id)
            .AllAsync(l => l.Name != command.Name, cancellationToken);
    }
}
