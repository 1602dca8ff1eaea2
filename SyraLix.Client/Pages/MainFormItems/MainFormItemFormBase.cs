/*
 * Dialog form that creates or updates one main-screen link from the bound Model. Submit picks the
 * path from Model.Id, copies the model's fields into a create or update command, and sends it
 * through the link service. On success it shows a notification and closes the dialog with true, so
 * the opener reloads. On failure it shows the error and keeps the dialog open for another try.
 */
using SyraLix.Client.Services.MainScreenLinks;
using SyraLix.Client.Services.Notifications;
using SyraLix.Shared.Models.MainScreenLink;
using Microsoft.AspNetCore.Components;
using Radzen;

namespace SyraLix.Client.Pages.MainFormItems;

public class MainFormItemFormBase : ComponentBase
{
    [Inject]
    protected DialogService DlgService { get; set; }
    [Inject]
    private IMainScreenLinkService LinkService { get; set; }
    [Inject]
    private IUINotificationService NotificationService { get; set; }
    [Parameter]
    public MainScreenLinkModel Model { get; set; }
    protected string FileName { get; set; }
    protected long? FileSize { get; set; }

    /// <summary>
    /// An Id of zero or below counts as new and goes to CreateLink. The arg parameter is not read;
    /// only the bound Model is.
    /// </summary>
    protected async Task Submit(MainScreenLinkModel arg)
    {
        if (Model.Id <= 0)
        {
            await CreateLink();
        }
        else
        {
            await UpdateLink();
        }
    }

    protected void Cancel()
    {
        // Closing with false tells the list page that nothing changed, so it does not reload.
        DlgService.Close(false);
    }

    protected void OnFileInputChange(string value)
    {

    }

    protected void OnFileInputError(UploadErrorEventArgs args)
    {

    }

    private async Task CreateLink()
    {
        MainScreenLinkCreateCommand command = new()
        {
            Title = Model.Title,
            Description = Model.Description,
            LinkUrl = Model.LinkUrl,
            ImageContent = Model.ImageContent,
            Order = Model.Order
        };

        var creationResponse = await LinkService.CreateAsync(command).ConfigureAwait(false);
        if (creationResponse.IsSuccessStatus)
        {
            NotificationService.SendSuccess(creationResponse.ResultInfo.Title, creationResponse.ResultInfo.Message);
            // Returning true is what makes the list page fetch its links again.
            DlgService.Close(true);
        }
        else
        {
            NotificationService.SendError(creationResponse.ResultInfo.Title, creationResponse.ResultInfo.Message);
        }
    }

    private async Task UpdateLink()
    {
        // Holds the same fields as the create command, plus Id, which selects the record to
        // change.
        MainScreenLinkUpdateCommand command = new MainScreenLinkUpdateCommand()
        {
            Id = Model.Id,
            Title = Model.Title,
            Description = Model.Description,
            LinkUrl = Model.LinkUrl,
            ImageContent = Model.ImageContent,
            Order = Model.Order
        };

        var updateResponse = await LinkService.UpdateAsync(command).ConfigureAwait(false);
        if (updateResponse.IsSuccessStatus)
        {
            NotificationService.SendSuccess(updateResponse.ResultInfo.Title, updateResponse.ResultInfo.Message);
            DlgService.Close(true);
        }
        else
        {
            NotificationService.SendError(updateResponse.ResultInfo.Title, updateResponse.ResultInfo.Message);
        }
    }
}
