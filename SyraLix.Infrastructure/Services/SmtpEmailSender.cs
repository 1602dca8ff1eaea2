/*
 * Sends every email as one HTML message over SMTP, using settings read once from the Smtp options
 * when the sender is created. The three account helpers each wrap a single address with a fixed
 * subject and body, then pass them to SendEmailAsync.
 */
using System.Net;
using System.Net.Mail;
using Microsoft.Extensions.Options;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Domain.Core.Entities;

namespace SyraLix.Infrastructure.Services;

/// <summary>
/// Письма по SMTP с параметрами секции Smtp.
/// </summary>
public sealed class SmtpEmailSender(IOptions<SmtpOptions> options) : IEmailSender
{
    private readonly SmtpOptions _options = options.Value;

    public async Task SendEmailAsync(List<string> recipientsEmails, string subject, string htmlMessage)
    {
        using var message = new MailMessage
        {
            From = new MailAddress(_options.FromEmail!, _options.FromName),
            Subject = subject,
            Body = htmlMessage,
            IsBodyHtml = true
        };
        // Every address goes into the To header, so all recipients see each other.
        recipientsEmails.ForEach(message.To.Add);

        using var client = new SmtpClient(_options.Host, _options.Port) { EnableSsl = _options.UseSsl };
        // Credentials are set only when a user name is configured, so an empty UserName sends
        // without authenticating.
        if (!string.IsNullOrEmpty(_options.UserName))
        {
            client.Credentials = new NetworkCredential(_options.UserName, _options.Password);
        }

        await client.SendMailAsync(message);
    }

    public Task SendConfirmationLinkAsync(ApplicationUser user, string email, string confirmationLink)
        => SendEmailAsync([email], "Подтверждение адреса", $"<a href=\"{confirmationLink}\">Подтвердить адрес</a>");

    /// <summary>
    /// The reset code goes into the body as plain text rather than a link, although the message is
    /// still marked as HTML.
    /// </summary>
    public Task SendPasswordResetCodeAsync(ApplicationUser user, string email, string resetCode)
        => SendEmailAsync([email], "Сброс пароля", $"Код сброса пароля: {resetCode}");

    public Task SendPasswordResetLinkAsync(ApplicationUser user, string email, string resetLink)
        => SendEmailAsync([email], "Сброс пароля", $"<a href=\"{resetLink}\">Сбросить пароль</a>");
}
