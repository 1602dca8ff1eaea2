    using SyraLix.Client.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;

namespace SyraLix.Client.Pages.BusinessCalendarItems
{
    [Authorize]
    [Route("/businesscalendar")]
    public partial class BusinessCalendarItemsMain: ComponentBase
    {

    }
}
