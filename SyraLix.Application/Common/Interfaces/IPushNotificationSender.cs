/*
 * Sends one push notification message to the listed user ids.
 */
namespace SyraLix.Application.Common.Interfaces;

public interface IPushNotificationSender
{
	Task SendPushNotification(
		IReadOnlyList<string> userIds,
		string message);
}
