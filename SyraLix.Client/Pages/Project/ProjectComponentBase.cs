/*
 * Shared base for project pages that receive the project id as a component parameter.
 */
using Microsoft.AspNetCore.Components;

namespace SyraLix.Client.Pages.Project
{
    public class ProjectComponentBase : ComponentBase
    {
        [Parameter] public long ProjectId { get; set; }
    }
}
