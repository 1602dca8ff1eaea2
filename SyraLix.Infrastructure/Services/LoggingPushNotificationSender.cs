// Заглушка: у push-уведомлений в этом коде нет получателя (нет хаба и service worker), поэтому push только пишется в лог.
using Microsoft.Extensions.Logging;
using SyraLix.Application.Common.Interfaces;

namespace SyraLix.Infrastructure.Services;

public sealed class LoggingPushNotificationSender(ILogger<LoggingPushNotificationSender> logger) : IPushNotificationSender
{
    public Task SendPushNotification(IReadOnlyList<string> userIds, string message)
    {
        // Recipients are logged as one comma-separated list. Nothing is delivered.
        logger.LogInformation("Push to {Users}: {Message}", string.Join(",", userIds), message);
        return Task.CompletedTask;
    }
}
