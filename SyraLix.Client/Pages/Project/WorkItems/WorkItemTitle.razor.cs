/*
 * Shows a work item's title badge. It turns the numeric type id into the enum's description and a
 * fixed RGB colour, and opens the full edit form in a dialog. OpenForm waits for the dialog to
 * close and then raises WorkItemDialogClosed whatever the dialog returned, so the parent can
 * refresh its data.
 */
using Extensions;
using SyraLix.Shared.Models.WorkItems;
using Microsoft.AspNetCore.Components;
using Radzen;

namespace SyraLix.Client.Pages.Project.WorkItems;

public class WorkItemTitleBase : ComponentBase
{
    [Parameter]
    public int WorkItemTypeId { get; set; }

    [Parameter]
    public long WorkItemId { get; set; }

    [Inject]
    protected DialogService DialogService { get; set; }

    [Parameter]
    public EventCallback WorkItemDialogClosed { get; set; }

    protected override async Task OnInitializedAsync()
    {
      await base.OnInitializedAsync();
    }

    /// <summary>
    /// Any int can be cast to the enum, including values that no member defines.
    /// </summary>
    protected string WorkItemTypeName => ((WorkItemType)WorkItemTypeId).GetDescription();

    protected async Task OpenForm()
    {
        // The key "WorkItemId" must match the parameter name on WorkItemForm for the id to arrive.
        await DialogService.OpenAsync<WorkItemForm>("", new Dictionary<string, object>{{"WorkItemId", WorkItemId}}, new DialogOptions { Width = "1400px", Height="800px", Resizable = true, Draggable = true });
        // This is raised after any close, whether or not the form saved.
        await WorkItemDialogClosed.InvokeAsync();
    }

    protected string Color
    {
      get
      {
        var defaultColor = "rgb(251, 188, 61)";
        string result;
        switch ((WorkItemType)WorkItemTypeId)
        {
          case WorkItemType.Feature:
            {
                result = "rgb(119, 59, 147)";
                break;
            }
          case WorkItemType.UserStory:
            {
                result = "rgb(0, 152, 199)";
                break;
            }
          case WorkItemType.Task:
            {
                result = "rgb(164, 136, 10)";
                break;
            }
          case WorkItemType.Bug:
            {
                result = "rgb(204, 41, 61)";
                break;
            }
          case WorkItemType.Epic:
            {
                result = "rgb(180, 0, 158)";
                break;
            }
          // Types without their own case, including undefined ids, get the default yellow.
          default:
            {
                result = defaultColor;
                break;
            }
        }

        return result;
      }
    }
}
