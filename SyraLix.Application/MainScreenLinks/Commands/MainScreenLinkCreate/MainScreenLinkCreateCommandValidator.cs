/*
 * Declares FluentValidation rules for the create command. Title, URL and image content must be
 * non-empty, title is capped at 100 characters and URL at 1024, and each failure carries its own
 * Russian message.
 */
using FluentValidation;

using SyraLix.Shared.Models.MainScreenLink;

namespace SyraLix.Application.MainScreenLinks.Commands.MainScreenLinkCreate;

public sealed class MainScreenLinkCreateCommandValidator
	: AbstractValidator<MainScreenLinkCreateCommand>
{
	private const string LinkUrlIsRequiredValidatorText = "Необходимо указать Url.";
	private const string NameMaxLengthValidatorTextTemplate = "Url не должен превышать {0} символов";
	private const string ImageContentIsRequiredValidatorText = "Необходимо указать картинку.";

	public MainScreenLinkCreateCommandValidator()
	{
		RuleFor(v => v.Title)
			.NotEmpty().WithMessage(_ => $"Название обязательно для заполнения.")
			.MaximumLength(100).WithMessage(_ => string.Format("Название не должно превышать {0} символов", 100));

		RuleFor(v => v.LinkUrl)
			.NotEmpty().WithMessage(_ => LinkUrlIsRequiredValidatorText)
			.MaximumLength(1024).WithMessage(_ => string.Format(NameMaxLengthValidatorTextTemplate, 1024));

		// ImageContent only has to be non-empty; its size is not limited.
		RuleFor(v => v.ImageContent)
			.NotEmpty().WithMessage(_ => ImageContentIsRequiredValidatorText);
	}
}
