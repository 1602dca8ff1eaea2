/*
 * Renders the root page. It shows a loading indicator until Links is filled, then one card per
 * link, and finally an add button that only users in the Admin role see. Links, the edit and
 * delete handlers, and OpenForm all come from MainFormItemListBase. Each render rebuilds the tree
 * from whatever Links holds at that moment.
 */
using SyraLix.Client.Shared;
using Radzen;
using Radzen.Blazor;
using Microsoft.AspNetCore.Components.Authorization;

namespace SyraLix.Client.Pages.MainFormItems
{
    [Microsoft.AspNetCore.Components.Route("/")]
    public class MainFormItemList : MainFormItemListBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Null means the links are not loaded yet. An empty list instead renders an empty card
            // group plus the admin button.
            if (Links is null)
            {
                __builder.OpenComponent<Loading>(0);
                __builder.CloseComponent();
            }
            else
            {
                __builder.OpenElement(1, "div");
                __builder.AddAttribute(2, "class", "card-group");
                // Every pass of the loop reuses sequence numbers 3 to 6 and sets no key, so Blazor
                // matches cards to earlier ones by position. After a removal, the card instances
                // that follow take the next link's model.
                foreach (var link in Links)
                {
                    __builder.OpenComponent<MainFormItem>(3);
                    __builder.AddComponentParameter(4, "Model", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<SyraLix.Shared.Models.MainScreenLink.MainScreenLinkModel>(link));
                    // Both card callbacks carry a link id as Int64 to the base handlers. Creating
                    // them with this component as receiver makes it re-render once a handler
                    // finishes.
                    __builder.AddComponentParameter(5, "OnEditButtonClicked", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::System.Int64>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Int64>(this, HandleEditButtonClicked)));
                    __builder.AddComponentParameter(6, "OnDeleteButtonClicked", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::System.Int64>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Int64>(this, HandleDeleteButtonClicked)));
                    __builder.CloseComponent();
                }

                // AuthorizeView gates only the add button. The cards above, with their edit and
                // delete callbacks, render whatever the user's role.
                __builder.OpenComponent<AuthorizeView>(7);
                __builder.AddComponentParameter(8, "Roles", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("Admin"));
                __builder.AddAttribute(9, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.Authorization.AuthenticationState>)((context) => new Microsoft.AspNetCore.Components.RenderFragment(__builder2 =>
                {
                    __builder2.OpenComponent<RadzenButton>(10);
                    __builder2.AddComponentParameter(11, "Icon", "add");
                    __builder2.AddComponentParameter(12, "ButtonStyle", Radzen.ButtonStyle.Primary);
                    // The lambda ignores the mouse event arguments and calls OpenForm with no
                    // arguments.
                    __builder2.AddComponentParameter(13, "Click", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => OpenForm())));
                    __builder2.AddComponentParameter(14, "Size", Radzen.ButtonSize.Medium);
                    __builder2.AddComponentParameter(15, "Class", "rz-border-radius-10 rz-shadow-10");
                    __builder2.CloseComponent();
                })));
                __builder.CloseComponent();

                // The card-group div closes only after the AuthorizeView, so the add button sits
                // inside the same group as the cards.
                __builder.CloseElement();
            }
        }
    }
}
