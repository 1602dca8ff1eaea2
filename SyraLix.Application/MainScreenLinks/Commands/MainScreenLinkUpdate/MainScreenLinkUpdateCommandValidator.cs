/*
 * Validates the update command with the same title, URL and image rules as the create validator,
 * plus a positive Id check. The 100 and 1024 character limits and the messages are repeated here,
 * so a change to either validator has to be copied into the other to keep them consistent.
 */
using FluentValidation;

using SyraLix.Shared.Models.MainScreenLink;

namespace SyraLix.Application.MainScreenLinks.Commands.MainScreenLinkUpdate;

public sealed class MainScreenLinkUpdateCommandValidator
	: AbstractValidator<MainScreenLinkUpdateCommand>
{
	private const string LinkUrlIsRequiredValidatorText = "Необходимо указать Url.";
	private const string NameMaxLengthValidatorTextTemplate = "Url не должен превышать {0} символов";
	private const string ImageContentIsRequiredValidatorText = "Необходимо указать картинку.";
	
	public MainScreenLinkUpdateCommandValidator()
	{
		// An Id left at its default of 0 fails this rule, which stops an update from running
		// without a target.
		RuleFor(v => v.Id)
			.GreaterThan(0)
			.WithMessage(_ => "Необходимо указать идентификатор объекта.");

		RuleFor(v => v.Title)
			.NotEmpty()
			.WithMessage(_ => $"Название обязательно для заполнения.")
			.MaximumLength(100)
			.WithMessage(_ => string.Format("Название не должно превышать {0} символов", 100));

		RuleFor(v => v.LinkUrl)
			.NotEmpty().WithMessage(_ => LinkUrlIsRequiredValidatorText)
			.MaximumLength(1024).WithMessage(_ => string.Format(NameMaxLengthValidatorTextTemplate, 1024));

		RuleFor(v => v.ImageContent)
			.NotEmpty().WithMessage(_ => ImageContentIsRequiredValidatorText);
	}
}
