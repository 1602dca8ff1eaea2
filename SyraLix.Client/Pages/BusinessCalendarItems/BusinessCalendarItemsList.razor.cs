using SyraLix.Shared.Models.BusinessCalendarItems;
using Microsoft.AspNetCore.Authorization;
using UINotificationService = SyraLix.Client.Services.Notifications.IUINotificationService;

namespace SyraLix.Client.Pages.BusinessCalendarItems
{
    public partial class BusinessCalendarItemsList : BusinessCalendarItemsListBase
    {

    }
}
