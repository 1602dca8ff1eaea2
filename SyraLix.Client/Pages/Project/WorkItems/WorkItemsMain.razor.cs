/*
 * Holds the chosen display mode for the work items page (Tree or Group), set by
 * OnGroupKindChanged.
 */
namespace SyraLix.Client.Pages.Project.WorkItems;

public class WorkItemsMainBase : ProjectComponentBase
{
    protected enum GroupKind
    {
        Tree,
        Group,
    }

    protected int GroupKindValue { get; set; }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }

    protected void OnGroupKindChanged(int value)
    {
        GroupKindValue = value;
    }
}
