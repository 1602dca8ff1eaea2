/*
 * Runs the server-side time-sheet actions (update, delete, approve, reject, create, copy) and the
 * grid's data loading for the time-sheet list, through the injected time-sheet service. Each
 * action sends one command, shows a success or error notification from the response's ResultInfo,
 * and on success repositions or reloads the grid. Successful actions also raise
 * OnTimeSheetsUpdated so a parent can react. ObjectToInsert, SelectedObjects, Objects, Count and
 * IsLoading are shared with the other part of this class.
 */
using SyraLix.Client.Services.Notifications;
using SyraLix.Client.Services.TimeSheets;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.TimeSheets;
using Microsoft.AspNetCore.Components;
using Radzen;

namespace SyraLix.Client.Pages.TimeSheets;

public partial class TimeSheetsListBase : ComponentBase
{
    [Inject]
    private ITimeSheetWasmService TimeSheetService { get; set; } = default!;
    [Inject]
    private IUINotificationService NotificationService { get; set; } = default!;

    /// <summary>
    /// Raised only after a successful update, delete, approve, reject, create or copy, never after
    /// a failure.
    /// </summary>
    [Parameter]
    public  EventCallback OnTimeSheetsUpdated { get; set; }


    /// <summary>
    /// Sends every editable field of the row, including the external task id and link, as an update
    /// command keyed by the row's Id.
    /// </summary>
    protected async Task OnUpdateRow(TimeSheetModel model)
    {
        if (model == null)
            return;

        // Закрываем редактируемую строку
        if (model == ObjectToInsert)
        {
            ObjectToInsert = null;
        }

        // Only the fields listed here reach the server; CreatedDate, AuthorId and Status are not
        // part of the update.
        var request = new TimeSheetUpdateCommand()
        {
            Id = model.Id,
            TimeSheetDate = model.TimeSheetDate,
            ProjectId = model.ProjectId,
            SubProjectId = model.SubProjectId,
            ActivityId = model.ActivityId,
            Description = model.Description,
            Hours = model.Hours,
            ExternalTaskId = model.ExternalTaskId,
            ExternalTaskUrl = model.ExternalTaskUrl
        };
        
        var updateResponse = await TimeSheetService.UpdateAsync(request);

        if (updateResponse.IsSuccessStatus)
        {
            // The grid is reloaded in both branches, so it is refreshed whether or not the server
            // accepted the change.
            await Grid.Reload();
            NotificationService.SendSuccess(updateResponse.ResultInfo.Title,
                updateResponse.ResultInfo.Message);
            await OnTimeSheetsUpdated.InvokeAsync();
        }
        else
        {
            await Grid.Reload();
            NotificationService.SendError(updateResponse.ResultInfo.Title,
                updateResponse.ResultInfo.Message);
        }
    }


    /// <summary>
    /// Deletes a row that is in the loaded page; any other row, such as one still being inserted,
    /// is only cancelled locally and no request is made.
    /// </summary>
    protected async Task DeleteRow(TimeSheetModel model)
    {
        if (model == null)
            return;

        // Закрываем редактируемую строку
        if (model == ObjectToInsert)
        {
            ObjectToInsert = null;
        }

        if (Objects!.Contains(model))
        {
            var deleteResponse = await TimeSheetService.DeleteAsync(model.Id);

            if (deleteResponse.IsSuccessStatus)
            {
                // Returning to the first page with a reload keeps the pager valid after the row
                // count drops.
                await Grid.FirstPage(true);
                NotificationService.SendSuccess(deleteResponse.ResultInfo.Title,
                    deleteResponse.ResultInfo.Message);
                await OnTimeSheetsUpdated.InvokeAsync();
            }
            else
            {
                NotificationService.SendError(deleteResponse.ResultInfo.Title,
                    deleteResponse.ResultInfo.Message);
            }
        }
        else
        {
            Grid.CancelEditRow(model);
        }
    }
    
    /// <summary>
    /// Approves every selected row in one request; an empty selection still sends a command with an
    /// empty Ids list.
    /// </summary>
    protected async Task ApproveSelected()
    {
        var request = new TimeSheetApproveCommand
        {
            Ids = SelectedObjects.Select(o => o.Id).ToList()
        };

        var updateResponse = await TimeSheetService.ApproveAsync(request);

        if (updateResponse.IsSuccessStatus)
        {
            NotificationService.SendSuccess(updateResponse.ResultInfo.Title, updateResponse.ResultInfo.Message);
            // The selection is cleared only on success, so after a failure the same rows stay
            // selected for a retry.
            SelectedObjects = new List<TimeSheetModel>();
            await Grid.FirstPage(true);
            await OnTimeSheetsUpdated.InvokeAsync();
        }
        else
        {
            NotificationService.SendError(updateResponse.ResultInfo.Title, updateResponse.ResultInfo.Message);
        }
    }

    
    /// <summary>
    /// Works exactly like ApproveSelected but sends a reject command.
    /// </summary>
    protected async Task RejectSelected()
    {
        var request = new TimeSheetRejectCommand()
        {
            Ids = SelectedObjects.Select(o => o.Id).ToList()
        };
        
        var updateResponse = await TimeSheetService.RejectAsync(request);
        
        if (updateResponse.IsSuccessStatus)
        {
            NotificationService.SendSuccess(updateResponse.ResultInfo.Title,
                updateResponse.ResultInfo.Message);
            SelectedObjects = new List<TimeSheetModel>();
            await Grid.FirstPage(true);
            await OnTimeSheetsUpdated.InvokeAsync();
        }
        else
        {
            NotificationService.SendError(updateResponse.ResultInfo.Title,
                updateResponse.ResultInfo.Message);
        }
    }
    
    /// <summary>
    /// Builds a create command from the new row without an Id, since the server assigns it.
    /// </summary>
    protected async Task OnCreateRow(TimeSheetModel model)
    {
        if (model == null)
            return;

        var command = new TimeSheetCreateCommand()
        {
            TimeSheetDate = model.TimeSheetDate,
            ProjectId = model.ProjectId,
            SubProjectId = model.SubProjectId,
            ActivityId = model.ActivityId,
            Description = model.Description,
            Hours = model.Hours,
            ExternalTaskId = model.ExternalTaskId,
            ExternalTaskUrl = model.ExternalTaskUrl
        };
        
        var createResponse = await TimeSheetService.CreateAsync(command);

        if (createResponse.IsSuccessStatus)
        {
            NotificationService.SendSuccess(createResponse.ResultInfo.Title,
                createResponse.ResultInfo.Message);
            await Grid.FirstPage(true);
            await OnTimeSheetsUpdated.InvokeAsync();
        }
        else
        {
            // On failure the unsaved row is taken out of edit mode and the grid does not keep it.
            Grid.CancelEditRow(model);
            NotificationService.SendError(createResponse.ResultInfo.Title,
                createResponse.ResultInfo.Message);
        }
    }


    /// <summary>
    /// Asks the server to duplicate the time sheet by Id; the new copy appears after the jump to
    /// the first page.
    /// </summary>
    protected async Task CopyRow(TimeSheetModel? model)
    {
        if (model == null)
            return;

        var command = new TimeSheetCopyCommand
        {
            Id = model.Id
        };
        
        var createResponse = await TimeSheetService.CopyAsync(command);

        if (createResponse.IsSuccessStatus)
        {
            NotificationService.SendSuccess(createResponse.ResultInfo.Title,
                createResponse.ResultInfo.Message);
            SelectedObjects = new List<TimeSheetModel>();
            await Grid.FirstPage(true);
            await OnTimeSheetsUpdated.InvokeAsync();
        }
        else
        {
            NotificationService.SendError(createResponse.ResultInfo.Title,
                createResponse.ResultInfo.Message);
        }
    }

    /// <summary>
    /// Grid data callback that fetches one page from the server, adding a project clause to the
    /// grid's own filter.
    /// </summary>
    public async Task LoadData(LoadDataArgs args)
    {
        if (args is null)
            return;
        
        IsLoading = true;
        // For example, ProjectIdFilter 5 gives "ProjectId eq 5", while 0 or a negative value gives
        // an empty string, so the list is not limited to one project.
        var projectFilter = ProjectIdFilter <= 0 ? "" : $"{nameof(TimeSheetModel.ProjectId)} eq {ProjectIdFilter}";
        // A missing Skip starts at row 0 and a missing Top falls back to the client's default page
        // size.
        var response = await TimeSheetService.GetItemsAsync(args.Skip ?? 0, 
            args.Top ?? ClientPagesConstants.DataGridTop,
            args.Filter,
            args.OrderBy,
            projectFilter);
        
        if (response.IsSuccessStatus)
        {
            Objects = response.EntityResult.Data.AsODataEnumerable();
            Count = response.EntityResult.Count;
        }
        else
        {
            // On failure Objects and Count keep their previous values, so the grid goes on showing
            // the last loaded page.
            NotificationService.SendError(response.ResultInfo.Title, response.ResultInfo.Message);
        }
        IsLoading = false;
    }
}
