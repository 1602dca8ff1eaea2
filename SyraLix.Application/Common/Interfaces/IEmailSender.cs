/*
 * Sends HTML email to a list of addresses, plus per-user messages that carry a confirmation link,
 * a password reset code or a reset link.
 */
using SyraLix.Domain.Core.Entities;

namespace SyraLix.Application.Common.Interfaces;

public interface IEmailSender
{
	Task SendEmailAsync(
		List<string> recipientsEmails,
		string subject,
		string htmlMessage);

	Task SendConfirmationLinkAsync(
		ApplicationUser user,
		string email,
		string confirmationLink);

	Task SendPasswordResetCodeAsync(
		ApplicationUser user,
		string email,
		string resetCode);

	Task SendPasswordResetLinkAsync(
		ApplicationUser user,
		string email,
		string resetLink);
}
