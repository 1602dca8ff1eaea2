/*
 * Holds the state and the client-side editing logic of the time-sheet list: row editing and
 * insertion, permission checks, cascading project, sub-project and activity drop-downs, external
 * task lookup, and the Excel import and export dialogs. Choosing a project or sub-project writes
 * the id into the edited row and rebuilds an OData filter string such as "ProjectId eq 7" for the
 * dependent drop-down grid. Insertion keeps Count one higher while a new row is open, and both
 * SaveRow and CancelEdit clear ObjectToInsert.
 */
using Extensions;
using SyraLix.Client.Pages.Components;
using SyraLix.Client.Services.Notifications;
using SyraLix.Client.Services.TimeSheets;
using SyraLix.Client.Services.Users;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.TimeSheets;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Radzen;

namespace SyraLix.Client.Pages.TimeSheets;

public partial class TimeSheetsListBase : ComponentBase
{
    /// <summary>
    /// Notification title and messages used by SaveRow when it rejects a row.
    /// </summary>
    private const string SaveTimeSheetNotificationTitle = "Сохранение ТШ";
    private const string HoursMustBeGreaterThanZeroError = "Часы должны быть больше 0";
    private const string HoursSaveUnknownError = "Произошла неизвестная ошибка";
    /// <summary>
    /// When this is positive, LoadData limits the list to this project; ClearFilter sets it back to
    /// 0.
    /// </summary>
    [Parameter]
    public long ProjectIdFilter { get; set; }


    [Inject]
    IUserWasmService UserService { get; set; } = default!;
    [Inject]
    protected DialogService DialogService { get; set; } = default!;

    protected RadzenDataGridEx<TimeSheetModel> Grid { get; set; } = default!;
    protected ODataEnumerable<TimeSheetModel>   Objects { get; set; } = default!;
    protected DictionaryDropDownDataGrid        ProjectsGrid { get; set; } = default!;
    protected DictionaryDropDownDataGrid        SubProjectsGrid { get; set; } = default!;
    protected DictionaryDropDownDataGrid        ActivitiesGrid { get; set; } = default!;
    protected string CurrentUserId { get; set; } = default!;
    protected int? SelectedFilterStatus { get; set; }
    
    protected IList<TimeSheetModel>     SelectedObjects = new List<TimeSheetModel>();
    protected TimeSheetModel? ObjectToInsert { get; set; }
    protected int                       Count { get; set; }
    protected bool                      IsLoading { get; set; }
    protected string                    SubProjectDefaultFilter { get; set; } = default!;
    protected string                    ActivityDefaultFilter { get; set; } = default!;
   
    // Список внешних задач для автозаполнения
    protected List<ExternalTaskModel>   ExternalTasks = new();
    
    /// <summary>
    /// Built once per component from the TimeSheetStatus enum: each value becomes an item whose Id
    /// is the enum key and whose Name is its description attribute.
    /// </summary>
    protected readonly List<EnumItemModel> Statuses = AppEnumExtensions.GetDictionaryWithAttributeDescription<TimeSheetStatus>().Select(kv => new EnumItemModel
    {
        Id = kv.Key,
        Name = kv.Value
    }).ToList();

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        CurrentUserId = await UserService.CurrentUserIdAsync();
    }

    /// <summary>
    /// Reloads the drop-downs for the row's own project and sub-project before edit mode starts, so
    /// they offer only matching entries.
    /// </summary>
    protected async Task EditRow(TimeSheetModel model)
    {
        // Подгружаем подпроекты и активности под выбранный проект/подпроект
        await ReloadSubProjects(model.ProjectId, model);
        await ReloadActivities(model.SubProjectId, model);

        await Grid.EditRow(model);
    }
    /// <summary>
    /// Checks the row before handing it to Grid.UpdateRow; a null row or Hours of 0 or less only
    /// shows a warning, and the row stays in edit mode.
    /// </summary>
    protected async Task SaveRow(TimeSheetModel model)
    {
        if (model == null)
        {
            NotificationService.SendWarning(SaveTimeSheetNotificationTitle, HoursSaveUnknownError);
            return;
        }

        if (model.Hours <= 0m)
        {
            NotificationService.SendWarning(SaveTimeSheetNotificationTitle, HoursMustBeGreaterThanZeroError);
            return;
        }

        if (model == ObjectToInsert)
        {
            ObjectToInsert = null;
        }

        await Grid.UpdateRow(model);
    }
    /// <summary>
    /// Count-- undoes the Count++ from InsertRow, so the pager total returns to the server's count
    /// when a new row is cancelled.
    /// </summary>
    protected void CancelEdit(TimeSheetModel model)
    {
        if (model == ObjectToInsert)
        {
            ObjectToInsert = null;
            Count--;
        }

        Grid.CancelEditRow(model);
    }
    
    /// <summary>
    /// Only the author may change or delete a time sheet, and only while its status is Draft.
    /// </summary>
    protected bool CanUpdateAndDeleteTimeSheet(TimeSheetModel model)
    {
        return model.AuthorId == CurrentUserId && model.Status == (int)TimeSheetStatus.Draft;
    }
    
    /// <summary>
    /// Copying needs authorship alone, whatever the status.
    /// </summary>
    protected bool CanCopyTimeSheet(TimeSheetModel model)
    {
        return model.AuthorId == CurrentUserId ;
    }
    
    /// <summary>
    /// Opens a new row dated now, with no project and no sub-project (both 0), and raises Count so
    /// the pager includes it.
    /// </summary>
    protected async Task InsertRow()
    {
        ObjectToInsert = new TimeSheetModel()
        {
            TimeSheetDate = DateTime.Now,
            CreatedDate = DateTime.Now
        };
        
        // Подгружаем подпроекты и активности под выбранный проект/подпроект
        await ReloadSubProjects(0, ObjectToInsert);
        await ReloadActivities(0, ObjectToInsert);

        await Grid.InsertRow(ObjectToInsert);
        Count++;
    }
    
    /// <summary>
    /// A null selection becomes 0, and the sub-project is reset to 0 because the old one belongs to
    /// the previous project.
    /// </summary>
    protected async Task OnProjectChange(object value,TimeSheetModel model)
    {
        await ReloadSubProjects(((long?)value ?? 0), model);
        await ReloadActivities(0, model);
    }
    protected async Task OnSubProjectChange(object value,TimeSheetModel model)
    {
        // The previous activity belongs to the old sub-project, so it is cleared before the
        // activity list is rebuilt.
        model.ActivityId = 0;
        await ReloadActivities(((long?)value ?? 0), model);
    }

    protected void OnActivityChange(object value, TimeSheetModel model)
    {
        model.ActivityId = ((long?)value ?? 0);
        
    }
    
    
    protected async Task OpenExportToXlsForm()
    {
        await DialogService.OpenAsync<TimeSheetDownloadExcelPage>("",
            new Dictionary<string, dynamic>(),
            new DialogOptions { Width = "600px", Height = "400px", Resizable = true, Draggable = true });
    }
    
    
    protected async Task OpenImportForm()
    {
        await DialogService.OpenAsync<TimeSheetImportFromExcelPage>("",
            new Dictionary<string, dynamic>(),
            new DialogOptions { Width = "600px", Height = "400px", Resizable = true, Draggable = true,  });
    }

    protected async Task ClearFilter()
    {
        ProjectIdFilter = 0;
        Grid.Reset();
        await Grid.Reload();
    }
    
    
    /// <summary>
    /// Writes the project id into the row and rebuilds the sub-project filter; for projectId 7 the
    /// filter is "ProjectId eq 7".
    /// </summary>
    private async Task ReloadSubProjects(long projectId, TimeSheetModel? model)
    {
        if (model is not null && model.ProjectId != projectId)
        {
            model.ProjectId = projectId;
        }
        
        // Skipped while the sub-project drop-down grid is not set; the row is still updated.
        if(SubProjectsGrid is not null)
        {
            SubProjectDefaultFilter  = $"{nameof(TimeSheetModel.ProjectId)} eq {projectId}";
            await SubProjectsGrid.ReloadData(SubProjectDefaultFilter);
        }
    }
    
    /// <summary>
    /// Unlike ReloadSubProjects, this always writes the id into the row; for subProjectId 3 the
    /// filter becomes "SubProjectId eq 3".
    /// </summary>
    private async Task ReloadActivities(long subProjectId, TimeSheetModel? model)
    {
        if (model is not null)
            model.SubProjectId = subProjectId;
        
        if(ActivitiesGrid is not null)
        {
            ActivityDefaultFilter  = $"{nameof(TimeSheetModel.SubProjectId)} eq {subProjectId}";
            await ActivitiesGrid.ReloadData(ActivityDefaultFilter);
        }
        
        
    }


    /// <summary>
    /// Autocomplete loader: the typed text becomes the row's description and is also sent as an
    /// external task id to look up matching tasks.
    /// </summary>
    protected async Task GetExternalTasks(TimeSheetModel? model, LoadDataArgs args)
    {
        model.Description = args.Filter;
        // Emptied on every call, so earlier suggestions disappear even when no lookup follows.
        ExternalTasks = new();
        
        // No lookup happens until a project is chosen and some non-blank text has been typed.
        if(model.ProjectId <= 0 || string.IsNullOrWhiteSpace(args.Filter))
            return;
        
        var query = new TimeSheetGetExternalTaskInfoQuery()
        {
            ProjectId = model.ProjectId,
            ExternalTaskId = args.Filter
        };
        var response =  await TimeSheetService.GetExternalTaskInfoAsync(query);
        
        if(response.IsSuccessStatus && response.EntityResult.Any())
        {
            ExternalTasks = response.EntityResult;
        }
    }


    /// <summary>
    /// Keeps free text as the description unless the value matches the TaskId of a suggestion from
    /// the last lookup.
    /// </summary>
    protected void OnExternalTaskChanged(TimeSheetModel? model, dynamic args)
    {
        model.Description = (string)args;
        
        if (ExternalTasks is null || !ExternalTasks.Any()) 
            return;
        
        // Compares the chosen value with each suggestion's TaskId; a typed value that matches none
        // leaves the row as plain text.
        var selectedTask = ExternalTasks.FirstOrDefault(t => t.TaskId == args);
        
        if (selectedTask is null)
            return;
        
        // Прописываем описание и заполняем поля задачи для сохранения
        model.Description = selectedTask.TaskTitle;
        model.ExternalTaskId = selectedTask.TaskId;
        model.ExternalTaskUrl = selectedTask.TaskLink;
    }
    
    
    
}
