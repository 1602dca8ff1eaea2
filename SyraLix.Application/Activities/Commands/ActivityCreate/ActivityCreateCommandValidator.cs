/*
 * Validates a create-activity command with three checks: the name must be non-empty and at most
 * 512 characters, it must be unique within its sub-project, and the sub-project id must be
 * positive.
 */
using SyraLix.Application.Common;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.Activities;
using FluentValidation;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.Activities.Commands.ActivityCreate;

public sealed class ActivityCreateCommandValidator : AbstractValidator<ActivityCreateCommand>
{
	private const string NameExistsValidatorText = "Указанное название уже существует.";
	private const string SubProjectIdRequiredValidatorText = "Необходимо указать этап.";

	private readonly IApplicationDbContext _context;

	public ActivityCreateCommandValidator(IApplicationDbContext context)
	{
		_context = context;

		RuleFor(v => v.Name)
				.NotEmpty()
				.WithMessage(_ => ValidationCommonMessages.NameIsRequiredValidatorText)
				.MaximumLength(512)
				.WithMessage(_ => string.Format(ValidationCommonMessages.NameMaxLengthValidatorTextTemplate, 512));

		// This rule targets the whole command because uniqueness depends on both Name and
		// SubProjectId.
		RuleFor(v => v)
				.MustAsync(BeUniqueTitle)
				.WithMessage(_ => NameExistsValidatorText);

		// Any value of zero or below fails, including an unset default of 0.
		RuleFor(v => v.SubProjectId)
				.GreaterThan(0)
				.WithMessage(_ => SubProjectIdRequiredValidatorText);
	}

	private Task<bool> BeUniqueTitle(
		ActivityCreateCommand command,
		CancellationToken cancellationToken)
	{
		// This yields true when no activity in the same sub-project has this exact name, and also
		// when the sub-project has no activities yet.
		return _context
						.TimeSheetActivities
						.Where(tsa => tsa.SubProjectId == command.SubProjectId)
						.AllAsync(l => l.Name != command.Name, cancellationToken);
	}
}
