namespace SyraLix.Shared.Models.Email;

/// <summary>
/// Сообщение шины: отправить письмо.
/// </summary>
public sealed record SendEmailCommand(string Subject, string Message, List<string> RecipientEmails);
