// Stand-in: this code has no receiver for push notifications (no hub, no service worker), so a push is only logged.
using Microsoft.Extensions.Logging;
using SyraLix.Application.Common.Interfaces;

namespace SyraLix.Infrastructure.Services;

public sealed class LoggingPushNotificationSender(ILogger<LoggingPushNotificationSender> logger) : IPushNotificationSender
{
    public Task SendPushNotification(IReadOnlyList<string> userIds, string message)
    {
        logger.LogInformation("Push to {Users}: {Message}", string.Join(",", userIds), message);
        return Task.CompletedTask;
    }
}
