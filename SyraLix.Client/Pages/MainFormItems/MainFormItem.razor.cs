/*
 * Card base for one main-screen link: it exposes edit and delete callbacks that carry a long, and
 * it switches the card's shadow class on hover.
 */
using SyraLix.Shared.Models.MainScreenLink;
using Microsoft.AspNetCore.Components;

namespace SyraLix.Client.Pages.MainFormItems;

public class MainFormItemBase : ComponentBase
{
    [Parameter]
    public MainScreenLinkModel Model { get; set; }
    [Parameter]
    public EventCallback<long> OnEditButtonClicked { get; set; }
    [Parameter]
    public EventCallback<long> OnDeleteButtonClicked { get; set; }
    /// <summary>
    /// Starts empty, so the card has no shadow class until the first hover.
    /// </summary>
    protected string CardBorder = string.Empty;
    private const string BorderDark = "rz-shadow-6";

    protected void CardMouseOver()
    {
        CardBorder = BorderDark;
    }

    protected void CardMouseOut()
    {
        CardBorder = "rz-shadow-3";
    }
}
