namespace SyraLix.Client.Pages.CashFlowItems;

public partial class CashFlowItemsDownloadExcelPage : CashFlowItemsDownloadExcelPageBase
{
}
