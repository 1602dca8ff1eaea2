/*
 * Validates a sub-project create command. The name must be present and within the model's maximum
 * length, and a project must be given. No sub-project of the same project may already carry the
 * name, which is checked with an asynchronous database query through the injected context.
 */
using SyraLix.Shared.Models.SubProjects;
using FluentValidation;
using SyraLix.Application.Common.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.SubProjects.Commands.SubProjectCreate;

/// <summary>
/// Валидация команды на создание.
/// </summary>
public sealed class SubProjectCreateCommandValidator : AbstractValidator<Shared.Models.SubProjects.SubProjectCreateCommand>
{
    private const string NameExistsValidatorText = "Указанное название уже существует.";
    private const string ProjectIdRequiredValidatorText = "Необходимо указать проект.";

    private readonly IApplicationDbContext _context;

    /// <summary>
    /// Инициализация нового экземпляра <see cref="SubProjectCreateCommandValidator"/> класса.
    /// </summary>
    /// <param name="context"></param>
    public SubProjectCreateCommandValidator(IApplicationDbContext context)
    {
        _context = context;

        RuleFor(v => v.Name)
            .NotEmpty().WithMessage(c => "Название обязательно для заполнения." )
            .MaximumLength(SubProjectModel.NameMaxLength).WithMessage(c => $"Название не должно превышать {SubProjectModel.NameMaxLength} символов");

        // This rule targets the whole command because the uniqueness query needs both ProjectId
        // and Name.
        RuleFor(v => v)
            .MustAsync(BeUniqueTitle).WithMessage(c => NameExistsValidatorText);

        RuleFor(v => v.ProjectId)
            .NotEmpty().WithMessage(c => ProjectIdRequiredValidatorText);
    }

    private Task<bool> BeUniqueTitle(Shared.Models.SubProjects.SubProjectCreateCommand command, CancellationToken cancellationToken)
    {
        // AllAsync returns true when the project has no sub-projects at all. If project 5 already
        // has one named "Design", a command with ProjectId 5 and Name "Design" gets false and the
        // name-exists message.
        return _context.SubProjects.Where(sp => sp.ProjectId == command.ProjectId)
            .AllAsync(l => l.Name != command.Name, cancellationToken);
    }
}
