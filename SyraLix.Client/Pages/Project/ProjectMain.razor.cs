/*
 * Project main page base that inherits ProjectId and, whenever parameters are set, replaces
 * Project with a newly constructed ProjectModel that has no properties assigned.
 */
using SyraLix.Client.Pages.SubProjects;
using SyraLix.Shared.Models.Projects;
using Microsoft.AspNetCore.Components;

namespace SyraLix.Client.Pages.Project
{
    public class ProjectMainBase : ProjectComponentBase
    {
        public ProjectModel Project = null!;

        protected override void OnParametersSet()
        {
            Project = new()
            {
            };
        }
    }
}
