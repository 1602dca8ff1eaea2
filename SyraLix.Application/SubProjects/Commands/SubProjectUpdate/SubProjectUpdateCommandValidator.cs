/*
 * Validates a sub-project update with FluentValidation. It checks the id, the name's presence and
 * length, and the project, and it queries the database so that no other sub-project in the same
 * project already has the name.
 */
using FluentValidation;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.SubProjects;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.SubProjects.Commands.SubProjectUpdate;

public sealed class SubProjectUpdateCommandValidator : AbstractValidator<SubProjectUpdateCommand>
{
    private const string NameExistsValidatorText = "Указанное название уже существует.";
    
    private const string ProjectIdRequiredValidatorText = "Необходимо указать проект.";
    
    private readonly IApplicationDbContext _context;

    public SubProjectUpdateCommandValidator(IApplicationDbContext context)
    {
        _context = context;
        
        RuleFor(v => v.Id).GreaterThan(0).WithMessage("Необходимо указать идентификатор объекта.");
        RuleFor(v => v.Name).NotEmpty().WithMessage("Название обязательно для заполнения.")
            .MaximumLength(SubProjectModel.NameMaxLength).WithMessage($"Название не должно превышать {SubProjectModel.NameMaxLength} символов");
        // The rule targets the whole command because the uniqueness check needs Name, ProjectId
        // and Id together, and MustAsync means the validator has to be run asynchronously.
        RuleFor(v => v).MustAsync(BeUniqueTitle).WithMessage(NameExistsValidatorText);
        // NotEmpty rejects null and the type's default value, such as 0 for a number.
        RuleFor(v => v.ProjectId).NotEmpty().WithMessage(ProjectIdRequiredValidatorText);
    }

    /// <summary>
    /// Returns true when every other sub-project of the same project has a different name. Renaming
    /// sub-project 5 to its current name passes, because row 5 is excluded by Id.
    /// </summary>
    private Task<bool> BeUniqueTitle(SubProjectUpdateCommand command, CancellationToken cancellationToken)
    {
        return _context.SubProjects
            .Where(sp => sp.ProjectId == command.ProjectId && sp.Id != command.Id)
            .AllAsync(l => l.Name != command.Name, cancellationToken);
    }
}
