/*
 * Requires the delete command's Id to be greater than zero, so zero or negative ids fail with a
 * Russian message.
 */
using FluentValidation;

using SyraLix.Shared.Models.MainScreenLink;

namespace SyraLix.Application.MainScreenLinks.Commands.MainScreenLinkDelete;

public sealed class MainScreenLinkDeleteCommandValidator
	: AbstractValidator<MainScreenLinkDeleteCommand>
{
	public MainScreenLinkDeleteCommandValidator()
	{
		RuleFor(v => v.Id)
			.GreaterThan(0).WithMessage(_ => "Необходимо указать идентификатор объекта.");
	}
}
