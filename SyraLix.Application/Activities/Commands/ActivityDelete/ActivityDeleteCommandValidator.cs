/*
 * Validates the activity delete command. The Id must be positive, and no time sheet may still
 * reference the activity.
 */
using FluentValidation;

using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.Activities;

using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.Activities.Commands.ActivityDelete
{
    public sealed class ActivityDeleteCommandValidator : AbstractValidator<ActivityDeleteCommand>
    {
        private const string TimeSheetsExistValidatorText = "Есть связанные таймшиты. Невозможно удалить объект.";

        private readonly IApplicationDbContext _context;

        public ActivityDeleteCommandValidator(IApplicationDbContext context)
        {
            _context = context;
            RuleFor(v => v.Id).GreaterThan(0L).WithMessage("Необходимо указать идентификатор объекта.")
                .MustAsync(NotHaveConnectedTimeSheets).WithMessage(TimeSheetsExistValidatorText);
        }

        private Task<bool> NotHaveConnectedTimeSheets(long id, CancellationToken cancellationToken)
        {
            // AllAsync is true when no time sheet has this ActivityId, including when there are no
            // time sheets at all. One referencing row fails the rule with the linked-timesheets
            // message.
            return _context.TimeSheets.AllAsync(t => t.ActivityId != id, cancellationToken);
        }
    }
}
