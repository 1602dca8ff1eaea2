/*
 * Page base that lists main-screen links and handles adding, editing and deleting them. Links are
 * loaded through the public service at start. They are loaded again after a form dialog closes
 * with true and after a successful delete. For an edit, the page first fetches the record through
 * GetForEditAsync and passes it to the same form dialog used for new links. Any failed call shows
 * an error notification and leaves Links unchanged.
 */
using SyraLix.Client.Services.MainScreenLinks;
using SyraLix.Client.Services.Notifications;
using SyraLix.Shared.Models.MainScreenLink;
using Microsoft.AspNetCore.Components;
using Radzen;

namespace SyraLix.Client.Pages.MainFormItems;

public class MainFormItemListBase : ComponentBase
{
    /// <summary>
    /// Null until the first successful load. If a later reload fails, it keeps the last list it
    /// loaded.
    /// </summary>
    protected IEnumerable<MainScreenLinkModel> Links;

    [Inject]
    protected DialogService DlgService { get; set; }
    [Inject]
    private IMainScreenLinkService LinkService { get; set; }
    [Inject]
    private IMainScreenLinkPublicService LinkPublicService { get; set; }
    [Inject]
    private IUINotificationService NotificationService { get; set; }

    protected override async Task OnInitializedAsync()
    {
        await GetLinks();
    }

    protected async Task OpenForm()
    {
        var isOK = await DlgService.OpenAsync<MainFormItemForm>("", new Dictionary<string, object>() { { "Model", new MainScreenLinkModel() } },
           new DialogOptions() { Width = "600px", Height = "600px", Resizable = true, Draggable = true });

        // The result is compared with true, so a dialog closed with false or with no value does
        // not trigger a reload.
        if (isOK == true)
        {
            await GetLinks();
        }
    }

    protected async Task HandleEditButtonClicked(long id)
    {
        var model = await GetLink(id);
        if (model == null)
        {
            return;
        }

        var isOK = await DlgService.OpenAsync<MainFormItemForm>("", new Dictionary<string, object>() { { "Model", model } },
           new DialogOptions() { Width = "600px", Height = "600px", Resizable = true, Draggable = true });

        if (isOK == true)
        {
            await GetLinks();
        }
    }


    protected async Task HandleDeleteButtonClicked(long id)
    {
        // No confirmation is asked here; the delete is sent as soon as the handler runs.
        var deleteResponse = await LinkService.DeleteAsync(id);
        if (deleteResponse.IsSuccessStatus)
        {
            await GetLinks();
            NotificationService.SendSuccess(deleteResponse.ResultInfo.Title, deleteResponse.ResultInfo.Message);
        }
        else
        {
            NotificationService.SendError(deleteResponse.ResultInfo.Title, deleteResponse.ResultInfo.Message);
        }
    }

    private async Task GetLinks()
    {
        // This is the only fetch, sent with 0, 30 and two empty strings, so the page shows
        // whatever that one request returns.
        var linksResponse = await LinkPublicService.GetItemsAsync(0, 30, string.Empty, string.Empty).ConfigureAwait(false);
        if (linksResponse.IsSuccessStatus)
        {
            Links = linksResponse.EntityResult.Data.ToList();
        }
        else
        {
            NotificationService.SendError(linksResponse.ResultInfo.Title, linksResponse.ResultInfo.Message);
        }
    }

    private async Task<MainScreenLinkModel> GetLink(long id)
    {
        var linksResponse = await LinkService.GetForEditAsync(id).ConfigureAwait(false);
        if (linksResponse.IsSuccessStatus)
        {
            return linksResponse.EntityResult;
        }
        else
        {
            NotificationService.SendError(linksResponse.ResultInfo.Title, linksResponse.ResultInfo.Message);
        }

        // Null tells HandleEditButtonClicked that the fetch failed and its error was already
        // shown, so no dialog opens.
        return null;
    }
}
