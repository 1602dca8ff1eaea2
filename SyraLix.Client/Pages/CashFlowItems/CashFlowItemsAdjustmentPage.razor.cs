namespace SyraLix.Client.Pages.CashFlowItems;

public partial class CashFlowItemsAdjustmentPage : CashFlowItemsAdjustmentPageBase
{
}
