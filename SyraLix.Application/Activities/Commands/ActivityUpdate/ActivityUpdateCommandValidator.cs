/*
 * Validates the activity update command: a positive Id, a non-empty Name of at most 512
 * characters, a unique name and a SubProjectId.
 */
using FluentValidation;

using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.Activities;

using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.Activities.Commands.ActivityUpdate
{
    public sealed class ActivityUpdateCommandValidator : AbstractValidator<ActivityUpdateCommand>
    {
        private const string NameExistsValidatorText = "Указанное название уже существует.";
        private const string SubProjectIdRequiredValidatorText = "Необходимо указать этап.";

        private readonly IApplicationDbContext _context;

        public ActivityUpdateCommandValidator(IApplicationDbContext context)
        {
            _context = context;
            RuleFor(v => v.Id).GreaterThan(0L).WithMessage("Необходимо указать идентификатор объекта.");
            RuleFor(v => v.Name).NotEmpty().WithMessage("Название обязательно для заполнения.").MaximumLength(512).WithMessage($"Название не должно превышать {512} символов");
            // This rule takes the whole command because the uniqueness check needs Id,
            // SubProjectId and Name together.
            RuleFor(v => v).MustAsync(BeUniqueTitle).WithMessage(NameExistsValidatorText);
            RuleFor(v => v.SubProjectId).NotEmpty().WithMessage(SubProjectIdRequiredValidatorText);
        }

        private Task<bool> BeUniqueTitle(ActivityUpdateCommand command, CancellationToken cancellationToken)
        {
            // The name only has to be unique within the same SubProjectId, and the activity's own
            // row is excluded, so keeping its current name passes. For example, renaming activity
            // 5 to "Design" fails if activity 7 in the same subproject already has that name. The
            // same name under another subproject passes.
            return _context.TimeSheetActivities.Where(l => l.SubProjectId == command.SubProjectId && l.Id != command.Id).AllAsync(l => l.Name != command.Name, cancellationToken);
        }
    }
}
