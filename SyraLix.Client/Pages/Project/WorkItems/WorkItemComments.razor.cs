/*
 * Loads the paged comments of one work item into a Radzen grid and posts new comments. LoadData is
 * the grid's load callback: it passes the grid's own skip, top, filter and order to the service,
 * plus a fixed filter on this WorkItemId. AddComment sends the editor content, then empties the
 * list and sends the grid back to its first page, which reloads through LoadData. Both methods set
 * IsLoading around the service call and show failures for 15 seconds.
 */
using SyraLix.Client.Services.Notifications;
using SyraLix.Services.Shared.WorkItems;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.WorkItems;
using Microsoft.AspNetCore.Components;
using Radzen;
using Radzen.Blazor;

namespace SyraLix.Client.Pages.Project.WorkItems;

public class WorkItemCommentsBase : ComponentBase
{
    [Inject]
    private IWorkItemService _workItemService { get;set; }

    [Inject]
    private IUINotificationService _notificationService { get;set; }

    [Parameter]
    public long WorkItemId { get; set; }

    protected RadzenDataGrid<WorkItemCommentModel> Grid { get; set; }

    protected IEnumerable<WorkItemCommentModel> Comments;

    protected RadzenHtmlEditor NewComment { get; set; }

    protected string AddCommentHtmlValue { get; set; }

    protected int Count {get;set;}

    protected bool IsLoading {get;set;}

    public async Task LoadData(LoadDataArgs args)
    {
        // A null argument returns before IsLoading is set, so the flag is not left on.
        if (args == null)
            return;

        IsLoading = true;
        
        // It is passed separately from args.Filter so the user's grid filter is kept; for
        // WorkItemId 42 it reads "WorkItemId eq 42".
        string initialFilter = "WorkItemId eq " + WorkItemId;

        var apiResult = await _workItemService.GetCommentsAsync(args.Skip ?? 0, args.Top ?? ClientPagesConstants.DataGridTop, args.Filter, args.OrderBy, initialFilter);

        if (apiResult.IsSuccessStatus)
        {
            Comments = apiResult.EntityResult.Data.ToList();
            // Count is the total number of matches the grid pager needs, not the size of the
            // current page.
            Count = apiResult.EntityResult.Count;
        }
        else
        {
            _notificationService.SendError(apiResult.ResultInfo.Title, apiResult.ResultInfo.Message, 15000);
        }

        IsLoading = false;
    } 

    protected async Task AddComment()
    {
        // Empty or whitespace-only editor content sends no request.
        if (string.IsNullOrWhiteSpace(AddCommentHtmlValue))
            return;

      IsLoading = true;

      var command = new WorkItemAddCommentCommand()
      {
          WorkItemId = WorkItemId,
          Comment = NewComment.Value
      };

      var apiResult = await _workItemService.AddCommentAsync(command);

      if (apiResult.IsSuccessStatus)
      {
        Comments = new List<WorkItemCommentModel>();
        // Passing true forces a reload even when the grid is already on page one.
        await Grid.FirstPage(true);
        // Cleared only on success, so after a failure the text remains for another attempt.
        AddCommentHtmlValue = string.Empty;
      }
      else
      {
        _notificationService.SendError(apiResult.ResultInfo.Title, apiResult.ResultInfo.Message, 15000);
      }

      IsLoading = false;
    }
}
