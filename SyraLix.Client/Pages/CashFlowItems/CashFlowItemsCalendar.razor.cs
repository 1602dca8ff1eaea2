using Microsoft.AspNetCore.Authorization;

namespace SyraLix.Client.Pages.CashFlowItems;

[Authorize(Policy = "CanViewCashFlow")]
public partial class CashFlowItemsCalendar : CashFlowItemsCalendarBase
{
}
