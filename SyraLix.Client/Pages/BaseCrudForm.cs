/*
 * Base class for create and edit dialogs that load, show and save a model through the server API.
 * On initialization it can reload the model via OData, and Submit sends the create or update
 * command built by the derived class.
 */
using System.Net.Http.Json;
using Microsoft.AspNetCore.Components;
using SyraLix.Shared.Models;

namespace SyraLix.Client.Pages;

/// <summary>
/// Диалог создания или изменения объекта: POST {controllerRoute}/Create или PUT {controllerRoute}/{UpdateActionRoute}.
/// </summary>
public abstract class BaseCrudForm<TModel, TCreateModel, TUpdateModel> : BaseForm<TModel, TUpdateModel>
    where TModel : BaseModel
{
    /// <summary>
    /// Перечитать модель с сервера (odata/{controllerRoute}Odata(id)) перед изменением
    /// </summary>
    protected abstract bool CanLoadModel { get; }

    protected abstract string controllerRoute { get; }

    [Parameter] public string UpdateActionRoute { get; set; } = "Update";

    protected abstract TCreateModel PrepareCreateModel(TModel model);

    protected abstract TUpdateModel PrepareUpdateModel(TModel model);

    protected override TUpdateModel PrepareCommand(TModel model) => PrepareUpdateModel(model);

    protected override async Task OnInitializedAsync()
    {
        // Reloading needs Model to be set already with its Id; in Create mode there is nothing to
        // load.
        if (CanLoadModel && Mode != CrudMode.Create)
        {
            Model = await HttpClient.GetFromJsonAsync<TModel>($"odata/{controllerRoute}Odata({Model.Id})")
                ?? throw new ObjectNotFoundException($"{controllerRoute} {Model.Id}");
        }

        IsReadOnly = Mode == CrudMode.View;
        IsLoaded = true;
    }

    /// <summary>
    /// Submit hides the base method rather than overriding it, so a call through a BaseForm
    /// reference still takes the SubmitRoute path.
    /// </summary>
    protected new Task Submit(TModel model) => Mode == CrudMode.Create
        ? SendAsync(HttpClient.PostAsJsonAsync($"{controllerRoute}/Create", PrepareCreateModel(model)))
        : SendAsync(HttpClient.PutAsJsonAsync($"{controllerRoute}/{UpdateActionRoute}", PrepareUpdateModel(model)));
}
