/*
 * Extends the shared cash flow item service with downloading items for an Excel query.
 */
using SyraLix.Services.Shared.CashFlowItems;
using SyraLix.Shared.Models.CashFlowItems;

namespace SyraLix.Client.Services.CashFlowItems
{
    public interface ICashFlowItemWasmService: ICashFlowItemService
    {
        Task DownloadItemsAsync(CashFlowItemGetExcelQuery model);
    }
}
