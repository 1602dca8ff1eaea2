/*
 * Declares four notification levels that each take a title, a message and a duration; errors
 * default to 15000, the rest to 4000.
 */
using Radzen;

namespace SyraLix.Client.Services.Notifications
{
    public interface IUINotificationService
    {
        void SendError(string title, string message, double duration = 15000);
        void SendSuccess(string title, string message, double duration = 4000);
        void SendInfo(string title, string message, double duration = 4000);
        void SendWarning(string title, string message, double duration = 4000);
    }
}
