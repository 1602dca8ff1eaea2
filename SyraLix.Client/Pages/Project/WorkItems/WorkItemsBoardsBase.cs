/*
 * Empty page base for the boards view; all behavior comes from ProjectComponentBase.
 */
namespace SyraLix.Client.Pages.Project.WorkItems;

public class WorkItemsBoardsBase : ProjectComponentBase
{

}
