/*
 * Builds the command that sets a project's external task tracker settings (tracker id, API URL,
 * username and password) against the Projects route. Model loading is switched off through
 * CanLoadModel, and the create mapping returns null. After a submit, the caller's callback runs
 * before the base completion handling.
 */
using Extensions;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.Projects;

namespace SyraLix.Client.Pages.Projects;

public class SetProjectExternalTaskTrackerParametersFormBase : BaseCrudForm<ProjectModel, ProjectSetExternalTaskTrackerParametersCommand, ProjectSetExternalTaskTrackerParametersCommand>
{
    public Action? OnSubmitComplete { get; set; }
    
    /// <summary>
    /// Each key/value pair from the enum dictionary becomes an item with Id and Name. ToList
    /// materializes the list once per form instance, so enumerating it again does not rebuild it.
    /// </summary>
    protected IEnumerable<EnumItemModel> ExternalTaskTrackers { get; } = AppEnumExtensions
        .GetDictionaryWithAttributeDescription<ProjectExternalTaskTracker>()
        .Select(kv => new EnumItemModel { Id = kv.Key, Name = kv.Value })
        .ToList();

    protected override bool CanLoadModel => false;
    protected override string controllerRoute => "Projects";

    protected override ProjectSetExternalTaskTrackerParametersCommand PrepareCreateModel(ProjectModel model) => null!;

    /// <summary>
    /// Copies the Id and all four tracker fields from the model, password included.
    /// </summary>
    protected override ProjectSetExternalTaskTrackerParametersCommand PrepareUpdateModel(ProjectModel model) =>
        new()
        {
            Id = model.Id,
            ExternalTaskTrackerApiPassword = model.ExternalTaskTrackerApiPassword,
            ExternalTaskTrackerApiUrl = model.ExternalTaskTrackerApiUrl,
            ExternalTaskTrackerApiUsername = model.ExternalTaskTrackerApiUsername,
            ExternalTaskTrackerId = model.ExternalTaskTrackerId
        };

    protected override void OnSubmitCompleted()
    {
        // The null-conditional call leaves the callback optional. It runs before
        // base.OnSubmitCompleted.
        OnSubmitComplete?.Invoke();
        base.OnSubmitCompleted();
    }
}
