/*
 * Holds SMTP server and sender settings, and the Smtp constant holds the string "Smtp" for use as
 * a configuration section name.
 */
namespace SyraLix.Infrastructure.Services;

public sealed class SmtpOptions
{
    public const string Smtp = nameof(Smtp);

    public string? FromName { get; set; }

    public string? FromEmail { get; set; }

    public string? Host { get; set; }

    public int Port { get; set; }

    public bool UseSsl { get; set; }

    public string? UserName { get; set; }

    public string? Password { get; set; }
}
