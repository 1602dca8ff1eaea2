/*
 * Adapts the UI notification interface to Radzen's NotificationService. Each public method fixes a
 * severity and forwards to one private helper, which wraps the title, message and duration in a
 * NotificationMessage.
 */
using Radzen;

namespace SyraLix.Client.Services.Notifications;

/// <summary>
/// Сервис оповещений Radzen
/// </summary>
public sealed class RadzenNotificationService : IUINotificationService
{
    /// <summary>
    /// The Radzen service that displays the messages, kept for the lifetime of this object.
    /// </summary>
    private readonly NotificationService _notificationService;

    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="notificationService">Сервис оповещений</param>
    public RadzenNotificationService(NotificationService notificationService)
    {
        _notificationService = notificationService;
    }

    /// <inheritdoc/>
    public void SendError(string title, string message, double duration = 15000)
    {
        // Errors default to 15000 ms on screen and the other severities to 4000 ms; a duration
        // passed by the caller overrides either default.
        SendNotification(NotificationSeverity.Error, title, message, duration);
    }

    /// <inheritdoc/>
    public void SendInfo(string title, string message, double duration = 4000)
    {
        SendNotification(NotificationSeverity.Info, title, message, duration);
    }

    /// <inheritdoc/>
    public void SendSuccess(string title, string message, double duration = 4000)
    {
        SendNotification(NotificationSeverity.Success, title, message, duration);
    }

    /// <inheritdoc/>
    public void SendWarning(string title, string message, double duration = 4000)
    {
        SendNotification(NotificationSeverity.Warning, title, message, duration);
    }

    private void SendNotification(NotificationSeverity severity, string title, string message, double duration)
    {
        // The title maps to Summary and the message to Detail, and the duration is passed through
        // unchanged.
        _notificationService.Notify(new NotificationMessage
        {
            Severity = severity,
            Summary = title,
            Detail = message,
            Duration = duration
        });
    }
}
