/*
 * Validates a project delete request: the Id must be positive, and no timesheet may still point at
 * that project.
 */
using FluentValidation;

using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.Projects;

using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.Projects.Commands.ProjectDelete;

public sealed class ProjectDeleteCommandValidator : AbstractValidator<ProjectDeleteCommand>
{
    private const string TimeSheetsExistValidatorText = "Есть связанные таймшиты. Невозможно удалить объект.";

    private readonly IApplicationDbContext _context;

    public ProjectDeleteCommandValidator(IApplicationDbContext context)
    {
        _context = context;

        RuleFor(v => v.Id)
            .GreaterThan(0)
            .WithMessage(_ => "Необходимо указать идентификатор объекта.")
            .MustAsync(NotHaveConnectedTimeSheets)
            .WithMessage(_ => TimeSheetsExistValidatorText);
    }

    /// <summary>
    /// True when no TimeSheets row has this ProjectId, including when the set is empty. A single
    /// timesheet with ProjectId 7 makes it false for id 7 and blocks the delete.
    /// </summary>
    private Task<bool> NotHaveConnectedTimeSheets(long id, CancellationToken cancellationToken)
    {
        return _context.TimeSheets.AllAsync(t => t.ProjectId != id, cancellationToken);
    }
}
