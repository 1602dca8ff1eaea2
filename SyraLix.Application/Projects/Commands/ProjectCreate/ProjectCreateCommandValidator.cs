/*
 * FluentValidation rules for creating a project. The name must be non-empty, no longer than
 * ProjectModel.NameMaxLength and not already used by any project, and an approver id must be
 * given. The uniqueness check queries the projects set through the injected context.
 */
using FluentValidation;

using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.Projects;

using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.Projects.Commands.ProjectCreate;

public sealed class ProjectCreateCommandValidator : AbstractValidator<ProjectCreateCommand>
{
    private const string NameExistsValidatorText = "Указанное название уже существует.";
    private const string ApproverIdRequiredValidatorText = "Необходимо указать РП.";

    private readonly IApplicationDbContext _context;

    public ProjectCreateCommandValidator(IApplicationDbContext context)
    {
        _context = context;

        RuleFor(v => v.Name)
            .NotEmpty()
            .WithMessage(_ => "Название обязательно для заполнения.")
            .MaximumLength(ProjectModel.NameMaxLength)
            .WithMessage(_ => $"Название не должно превышать {ProjectModel.NameMaxLength} символов")
            .MustAsync(BeUniqueTitle)
            .WithMessage(_ => NameExistsValidatorText);

        // NotEmpty rejects null and the default value of ApproverId's type.
        RuleFor(v => v.ApproverId)
            .NotEmpty()
            .WithMessage(_ => ApproverIdRequiredValidatorText);
    }

    /// <summary>
    /// AllAsync is true for an empty set and false once any project has exactly this name. The
    /// comparison runs in the database, so case sensitivity follows its collation.
    /// </summary>
    private Task<bool> BeUniqueTitle(string name, CancellationToken cancellationToken)
    {
        return _context.Projects
            .AllAsync(l => l.Name != name, cancellationToken);
    }
}
