/*
 * Holds the page's project id and refreshes the TimeSheetsProgress child by calling its LoadData.
 */
using Microsoft.AspNetCore.Components;

namespace SyraLix.Client.Pages.TimeSheets;

public class TimeSheetsMainBase : ComponentBase
{
    [Parameter]
    public long ProjectId { get; set; }
    
    protected TimeSheetsProgress Progress { get; set; } = default!;
    
    
    protected Task UpdateTimeSheetsProgress()
    {
        return Progress.LoadData();
    }
}
