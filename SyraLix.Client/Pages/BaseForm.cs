/*
 * Base class for dialog components that send a command built from their model and report the
 * result. Submit prepares the command, PUTs it to SubmitRoute and passes the response to
 * SendAsync, which notifies the user and closes the dialog on success.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Radzen;
using SyraLix.Client.Services.Notifications;
using SyraLix.Shared.Models;

namespace SyraLix.Client.Pages;

/// <summary>
/// Диалог действия над объектом: поля модели с теми же именами уходят командой (PUT) на SubmitRoute.
/// </summary>
/// <typeparam name="TModel">Модель объекта</typeparam>
/// <typeparam name="TCommand">Команда действия</typeparam>
public abstract class BaseForm<TModel, TCommand> : ComponentBase
{
    [Inject] protected ILogger<BaseForm<TModel, TCommand>> Logger { get; set; } = default!;
    [Inject] protected HttpClient HttpClient { get; set; } = default!;
    [Inject] protected DialogService DialogService { get; set; } = default!;
    [Inject] protected IUINotificationService NotificationService { get; set; } = default!;

    [Parameter] public TModel Model { get; set; } = default!;

    [Parameter] public CrudMode Mode { get; set; } = CrudMode.Update;

    /// <summary>
    /// Маршрут действия, например "Projects/SetLogo"
    /// </summary>
    [Parameter] public string SubmitRoute { get; set; } = default!;

    protected bool IsReadOnly { get; set; }

    protected bool IsLoaded { get; set; }

    protected bool ObjectNotFoundWarningVisible { get; set; }

    /// <summary>
    /// The default copies the model into the command by a JSON round trip: properties with matching
    /// names carry over, and the others keep their defaults.
    /// </summary>
    protected virtual TCommand PrepareCommand(TModel model)
        => JsonSerializer.Deserialize<TCommand>(JsonSerializer.Serialize(model))!;

    protected Task Submit(TModel model) => SendAsync(HttpClient.PutAsJsonAsync(SubmitRoute, PrepareCommand(model)));

    /// <summary>
    /// Closing with false lets the opener tell a cancelled dialog from a saved one.
    /// </summary>
    protected void Cancel() => DialogService.Close(false);

    protected virtual void OnSubmitCompleted() => DialogService.Close(true);

    internal async Task SendAsync(Task<HttpResponseMessage> request)
    {
        var response = await request;
        if (response.IsSuccessStatusCode)
        {
            // The success notice uses the concrete component's type name, and OnSubmitCompleted
            // then closes the dialog with true.
            NotificationService.SendSuccess(GetType().Name, "Изменения сохранены");
            OnSubmitCompleted();
            return;
        }

        // On failure the dialog stays open and the error taken from the response is shown.
        var error = await response.GetErrorInfo("Сохранение", "Ошибка сохранения");
        NotificationService.SendError(error.Title, error.Message);
    }
}
