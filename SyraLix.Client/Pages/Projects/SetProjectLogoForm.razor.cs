/*
 * Form for setting a project's logo, which holds the chosen file's name and size. Initialization
 * only sets state flags: view mode makes it read-only, and every mode ends marked as loaded. After
 * a submit, the parent's OnSubmitComplete parameter runs before the base completion handling.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using SyraLix.Shared.Models.Projects;

namespace SyraLix.Client.Pages.Projects;

public class SetProjectLogoFormBase : BaseForm<ProjectModel, ProjectSetLogoCommand>
{
    [Parameter] public Action? OnSubmitComplete { get; set; }

    public string? FileName { get; set; }
    public long? FileSize { get; set; }

    protected override async Task OnInitializedAsync()
    {
        Logger.LogDebug($"Инициализация {nameof(SetProjectLogoFormBase)}");

        IsReadOnly = Mode == CrudMode.View;

        // Delete mode returns early with the not-found warning explicitly hidden.
        if (Mode == CrudMode.Delete)
        {
            ObjectNotFoundWarningVisible = false;
            IsLoaded = true;
            return;
        }

        try
        {
            IsLoaded = true;
        }
        catch (ObjectNotFoundException)
        {
            ObjectNotFoundWarningVisible = true;
            IsLoaded = true;
            return;
        }
    }

    protected override void OnSubmitCompleted()
    {
        OnSubmitComplete?.Invoke();
        base.OnSubmitCompleted();
    }
}
