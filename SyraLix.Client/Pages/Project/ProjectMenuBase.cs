/*
 * Backs the project side menu. It reads the project id from the current address, loads that
 * project through the project service, and loads again when navigation changes the address. The
 * LocationChanged subscription made in OnInitializedAsync is removed in Dispose. Menu item paths
 * are format strings filled with the current ProjectId, and clicking the root item forces a full
 * browser reload.
 */
using SyraLix.Services;
using SyraLix.Client.Services.Notifications;
using SyraLix.Services.Shared.Projects;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;
using Radzen;
using SyraLix.Shared.Models.Users;
using SyraLix.Shared.Models.Projects;
using SyraLix.Shared.Constants;

namespace SyraLix.Client.Pages.Project
{
    public class ProjectMenuBase : ComponentBase, IDisposable
    {
        protected ProjectModel Project { get; set; } = null!;
        protected long ProjectId { get; set; }

        [Inject] private IJSRuntime JSRuntime { get; set; } = null!;
        [Inject] private NavigationManager NavManager { get; set; } = null!;
        [Inject] private IProjectService _projectService { get; set; } = null!;

        protected async Task PanelMenuClick(MenuItemEventArgs args)
        {
            if (args.Path == "/")
            {
                await JSRuntime.InvokeVoidAsync("document.location.reload");
            }
        }

        /// <summary>
        /// Fills the {0} placeholder with ProjectId. For example, "project/{0}/teams" with
        /// ProjectId 42 gives "project/42/teams".
        /// </summary>
        protected string GetPath(string path)
        {
            return String.Format(path, ProjectId);
        }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            NavManager.LocationChanged += OnLocationChanged;
            await LoadProjectAsync();
        }

        public void Dispose() => NavManager.LocationChanged -= OnLocationChanged;

        /// <summary>
        /// LocationChanged can fire outside the renderer's context, so the re-render after the
        /// reload is marshalled through InvokeAsync.
        /// </summary>
        private async void OnLocationChanged(object? sender, Microsoft.AspNetCore.Components.Routing.LocationChangedEventArgs args)
        {
            await LoadProjectAsync();
            await InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// Проект из адреса страницы: project/{id}/...
        /// </summary>
        private async Task LoadProjectAsync()
        {
            var pathSegments = NavManager.ToBaseRelativePath(NavManager.Uri).Split('/', '?', '#');
            // For "project/42/stages?tab=1" the segments are project, 42, stages and tab=1, so id
            // 42 is taken. Other paths, a non-numeric id, or the id already held in ProjectId
            // leave the menu unchanged.
            if (pathSegments.Length < 2 || pathSegments[0] != "project" || !long.TryParse(pathSegments[1], out var projectId) || projectId == ProjectId)
            {
                return;
            }

            ProjectId = projectId;

            var response = await _projectService.GetItemAsync(ProjectId);
            if (response.IsSuccessStatus)
            {
                Project = response.EntityResult;
            }
        }
    }
}
