/*
 * Lists a project's work items on the generic CRUD list base and has two display modes. With
 * GroupByTree, only root items are requested (ParentId eq null), and each expandable row loads its
 * children through LoadChildData. Otherwise the grid is grouped by assignee and rows cannot
 * expand. The add button is hidden while any grouping is active. Create and update use the "Light"
 * routes and carry only name and type. A parameter change recomputes the filter, reloads the grid
 * and sets the grouping again.
 */
using SyraLix.Client.Services.Notifications;
using SyraLix.Services.Shared.Extensions;
using SyraLix.Services.Shared.WorkItems;
using Extensions;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.WorkItems;
using Microsoft.AspNetCore.Components;
using Radzen;
using Radzen.Blazor;
using System.Text;

namespace SyraLix.Client.Pages.Project.WorkItems;

public class WorkItemsListBase : BaseListCrudPage<WorkItemModel, WorkItemLightCreateCommand, WorkItemLightUpdateCommand>
{
    [Parameter]
    public long ProjectId { get; set; }

    [Parameter]
    public bool GroupByTree { get; set; }

    [Inject]
    private IUINotificationService _notificationService { get;set; }

    [Inject]
    private IWorkItemService _workItemService { get;set; }

    protected override string ObjectTitle => "Рабочий элемент";

    /// <summary>
    /// Route suffixes used by the base class for the reduced create and update commands.
    /// </summary>
    protected override string CreateActionServiceRoute{get;set;} = "LightCreate";
    protected override string UpdateActionServiceRoute{get;set;} = "LightUpdate";

    protected override string ObjectODataControllerRoute => "WorkItemsOdata";

    protected override string ObjectControllerRoute => "WorkItems";

    /// <summary>
    /// The $select list for the OData query: Id, Name, Description and so on, joined by commas;
    /// HasChildren is needed by RowRender.
    /// </summary>
    protected override string SelectFieldsExpression => 
        $"{nameof(WorkItemModel.Id)}," +
        $"{nameof(WorkItemModel.Name)}," +
        $"{nameof(WorkItemModel.Description)}," +
        $"{nameof(WorkItemModel.Status)}," +
        $"{nameof(WorkItemModel.ItemType)}," +
        $"{nameof(WorkItemModel.CreatedDate)}," +
        $"{nameof(WorkItemModel.AuthorId)}," +
        $"{nameof(WorkItemModel.AuthorName)}," +
        $"{nameof(WorkItemModel.AssignedUserId)}," +
        $"{nameof(WorkItemModel.AssignedUserName)}," +
        $"{nameof(WorkItemModel.ProjectId)}," +
        $"{nameof(WorkItemModel.ProjectName)}," +
        $"{nameof(WorkItemModel.ParentId)}," +
        $"{nameof(WorkItemModel.HasChildren)}," +
        $"{nameof(WorkItemModel.SprintId)}," +
        $"{nameof(WorkItemModel.SprintName)}"
        ;

    /// <summary>
    /// Enum descriptions as Id/Name items for the filter dropdowns.
    /// </summary>
    protected readonly IReadOnlyCollection<EnumItemModel> ItemTypes = AppEnumExtensions.GetDictionaryWithAttributeDescription<WorkItemType>().Select((kv) => new EnumItemModel
    {
        Id = kv.Key,
        Name = kv.Value  
    }).ToList();

    protected readonly IReadOnlyCollection<EnumItemModel> Statuses = AppEnumExtensions.GetDictionaryWithAttributeDescription<WorkItemStatus>().Select((kv) => new EnumItemModel
    {
        Id = kv.Key,
        Name = kv.Value  
    }).ToList();

    /// <summary>
    /// Newest work items first.
    /// </summary>
    protected override string DefaultOrderbyExpression => $"{nameof(WorkItemModel.Id)} desc";

    protected int? SelectedFilterItemType {get;set;}
    protected int? SelectedFilterStatus { get; set; }

    protected RadzenButton ButtonAdd { get; set; }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        SetDefaultFilter();
    }

    protected override WorkItemLightCreateCommand PrepareCreateModel(WorkItemModel model)
    {
        // ProjectId comes from the page parameter, not from the edited row.
        return new WorkItemLightCreateCommand
        {
            Name = model.Name,
            ItemType = model.ItemType,
            ProjectId = ProjectId,
        };
    }

    protected override WorkItemLightUpdateCommand PrepareUpdateModel(WorkItemModel model)
    {
        return new WorkItemLightUpdateCommand
        {
            Id = model.Id,
            Name = model.Name,
            ItemType = model.ItemType,
        };
    }

    protected async Task HandleWorkItemDialogClosed()
    {
        // Reloads so that changes made in the dialog opened from the title appear.
        await Grid.Reload();
    }

    private void SetDefaultFilter() 
    {
        // For ProjectId 5 with GroupByTree on, this gives "ProjectId eq 5 and ParentId eq null".
        DefaultFilter = $"{nameof(WorkItemModel.ProjectId)} eq {ProjectId}";
        if (GroupByTree)
        {
            DefaultFilter += $" and {nameof(WorkItemModel.ParentId)} eq null";
        }
    }

    protected async Task OnRender(DataGridRenderEventArgs<WorkItemModel> args)
    {
        // Groups are set up once, on the first render, because Grid is still null when parameters
        // are first set.
        if (args.FirstRender)
        {
            if (args.Grid?.Groups != null)
            {
                await SetupGroups();
            }
        }
    }

    protected override async Task OnParametersSetAsync()
    {
        // Recomputed before the reload because ProjectId or GroupByTree may have changed.
        SetDefaultFilter();

        if (Grid != null)
        {
            await Grid.Reload();
            await SetupGroups();
        }
    }

    protected async Task LoadChildData(DataGridLoadChildDataEventArgs<WorkItemModel> args)
    {
        if (Grid == null)
        {
            return;
        }

        // The child query is built by hand rather than through the base class's grid load, because
        // it adds a ParentId condition for one expanded row.
        StringBuilder sb = new StringBuilder($"odata/{ObjectODataControllerRoute}?$count=true&$select={SelectFieldsExpression}");

        if (!string.IsNullOrEmpty(ExpandExpression)) {
            sb.Append(ExpandExpression);
        }

        sb.Append($"&$skip=0"); // For child items we don't needed pagination
        // Up to 1000 children are fetched in a single request.
        sb.Append($"&$top=1000");

        // " and " is added only when a user filter exists.
        var filterDelimiter = string.IsNullOrWhiteSpace(CurrentFilter) ? "" : " and ";

        // With no user filter and parent 17 this gives "ParentId eq 17"; a user filter is escaped
        // and placed before " and ParentId eq 17".
        var fullFilter = $"{Uri.EscapeDataString(CurrentFilter ?? "")}{filterDelimiter}{nameof(WorkItemModel.ParentId)} eq {args.Item.Id}";

        sb.Append($"&$filter={fullFilter}");
        sb.Append($"&$orderby={CurrentOrder}");

        var apiResponse = await _httpClient.GetItemsAsync<WorkItemModel>(sb.ToString(), ObjectTitle).ConfigureAwait(false);

        if (apiResponse.IsSuccessStatus)
        {
            // Assigning args.Data attaches the rows under the expanded item.
            args.Data = apiResponse.EntityResult.Data;
        }
        else
        {
            NotificationService.SendError(apiResponse.ResultInfo.Title, apiResponse.ResultInfo.Message, 15000);
        }
    }

    protected void RowRender(RowRenderEventArgs<WorkItemModel> args)
    {
        if (GroupByTree)
        {
            // The expand arrow appears only on items the server reports as having children.
            args.Expandable = args.Data.HasChildren;
        }
        else
        {
            args.Expandable = false;
        }
    }

    protected void OnGroup(DataGridColumnGroupEventArgs<WorkItemModel> args)
    {
        // Adding is hidden while the grid is grouped.
        ButtonAdd.Visible = (args.GroupDescriptor == null);
    }

    protected async Task CopyRow(WorkItemModel model)
    {
        if (model == null)
        {
            return;
        }

        var copyCommand = new WorkItemCopyCommand
        {
           WorkItemId = model.Id
        };

        var apiResult = await _workItemService.CopyAsync(copyCommand);

        if (apiResult.IsSuccessStatus)
        {
          _notificationService.SendSuccess(apiResult.ResultInfo.Title, apiResult.ResultInfo.Message, 4000);
          // Goes to the first page and forces a reload so the copy is fetched.
          await Grid.FirstPage(true);
        }
        else
        {
          _notificationService.SendError(apiResult.ResultInfo.Title, apiResult.ResultInfo.Message, 15000);
        }
    }

    private async Task SetupGroups()
    {
        if (GroupByTree)
        {
            // Tree mode clears all grouping so it does not mix with the hierarchy.
            Grid.Groups.Clear();
            ButtonAdd.Visible = true;
            await Task.CompletedTask;
        }
        else
        {
            // The assignee grouping is added only when no grouping exists, so a grouping the user
            // picked is kept. StateHasChanged then redraws the grid and the button.
            if (Grid.Groups != null && !Grid.Groups.Any())
            {
                Grid.Groups.Add(new GroupDescriptor(){ Property = nameof(WorkItemModel.AssignedUserName), SortOrder = SortOrder.Descending, Title = "Исполнитель"});
                ButtonAdd.Visible = false;
                StateHasChanged();
            }
        }
    }
}
