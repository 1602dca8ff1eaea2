/*
 * Blocks deletion of a sub-project when its Id is not positive or when any time sheet still refers
 * to it. The time sheet check is an asynchronous query over all time sheets through the injected
 * context.
 */
using FluentValidation;
using SyraLix.Application.Common.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.SubProjects.Commands.SubProjectDelete;

/// <summary>
/// Валидация команды на удаление подпроекта.
/// </summary>
public sealed class SubProjectDeleteCommandValidator : AbstractValidator<Shared.Models.SubProjects.SubProjectDeleteCommand>
{
    private const string TimeSheetsExistValidatorText = "Есть связанные таймшиты. Невозможно удалить объект.";

    private readonly IApplicationDbContext _context;

    /// <summary>
    /// Инициализация нового экземпляра <see cref="SubProjectDeleteCommandValidator"/> класса.
    /// </summary>
    /// <param name="context"></param>
    public SubProjectDeleteCommandValidator(IApplicationDbContext context)
    {
        _context = context;

        RuleFor(v => v.Id).GreaterThan(0).WithMessage(c => "Необходимо указать идентификатор объекта.")
            .MustAsync(NotHaveConnectedTimeSheets).WithMessage(c => TimeSheetsExistValidatorText);
    }

    private Task<bool> NotHaveConnectedTimeSheets(long id, CancellationToken cancellationToken)
    {
        // AllAsync returns true when there are no time sheets or none has this SubProjectId. A
        // single sheet pointing at sub-project 7 makes the check fail for Id 7.
        return _context.TimeSheets.AllAsync(t => t.SubProjectId != id, cancellationToken);
    }
}
