/*
 * Lists the tags in Tags as a horizontal row of button pairs and ends with a text box for adding
 * one more. The left button of each pair copies the tag text through a JavaScript call. The right
 * button passes the tag's Id to RemoveTag from the base class. The box binds two-way to
 * SelectedTag, calls OnChange when it loses focus, and suppresses the Enter key's default action.
 */
using SyraLix.Shared.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Radzen;
using System.Threading.Tasks;

namespace SyraLix.Client.Pages.Components
{
    public class TagList : TagListBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // HTML:
            // <RadzenStack Gap="0.5rem" Orientation="Orientation.Horizontal">
            // 	<ChildContent>
            //         @foreach (var tag in Tags)
            //         {
            //         	<RadzenStack Orientation="Orientation.Horizontal" Gap="0rem">
            //         		<RadzenButton ButtonStyle="ButtonStyle.Light" Size="ButtonSize.ExtraSmall" Click="async args => await CopyTextToClipboard(tag.Tag)" title="Нажмите чтобы скопировать в буфер обмена" Style="border-radius:unset;">
            //         			@tag.Tag
            //         		</RadzenButton>
            //                 <RadzenButton Icon="clear" ButtonStyle="ButtonStyle.Light" Size="ButtonSize.ExtraSmall" title="Удалить" Click="async args => await RemoveTag(tag.Id)" Style="border-radius:unset;" />
            //         	</RadzenStack>
            //         }
            //         <RadzenTextBox onkeydown = "return event.keyCode !== 13;" Style="width: 7rem" onfocusout="OnChange" Placeholder="Добавить тег" @bind-Value="@SelectedTag" />
            // 	</ChildContent>
            // </RadzenStack>

            __builder.OpenComponent<Radzen.Blazor.RadzenStack>(0);
            __builder.AddComponentParameter(1, "Gap", "0.5rem");
            __builder.AddComponentParameter(2, "Orientation", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Radzen.Orientation>((Radzen.Orientation)(Orientation.Horizontal)));
            // Everything inside the outer stack is one child fragment, so the tag pairs and the
            // input share the same 0.5rem spacing.
            __builder.AddAttribute(3, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
            {
                // Tags must not be null here or rendering throws; an empty list leaves only the
                // text box.
                foreach (TagModel tag in Tags)
                {
                    // Every pair reuses sequence numbers 4 to 23 and no key is set, so on
                    // re-render Blazor matches pairs by position. Removing a tag in the middle
                    // reuses the components of the tags after it.
                    __builder2.OpenComponent<Radzen.Blazor.RadzenStack>(4);
                    __builder2.AddComponentParameter(5, "Orientation", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Radzen.Orientation>((Radzen.Orientation)(Orientation.Horizontal)));
                    __builder2.AddComponentParameter(6, "Gap", "0rem");
                    __builder2.AddAttribute(7, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) =>
                    {
                        __builder3.OpenComponent<Radzen.Blazor.RadzenButton>(8);
                        __builder3.AddComponentParameter(9, "ButtonStyle", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Radzen.ButtonStyle>((Radzen.ButtonStyle)(ButtonStyle.Light)));
                        __builder3.AddComponentParameter(10, "Size", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Radzen.ButtonSize>((Radzen.ButtonSize)(ButtonSize.ExtraSmall)));
                        // The handler captures this pass's tag, because a foreach variable is
                        // fresh on each pass, so each button copies its own text.
                        __builder3.AddComponentParameter(11, "Click", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>((object)this, new System.Func<Microsoft.AspNetCore.Components.Web.MouseEventArgs, System.Threading.Tasks.Task>(async (Microsoft.AspNetCore.Components.Web.MouseEventArgs args) => await CopyTextToClipboard(tag.Tag)))));
                        __builder3.AddComponentParameter(12, "title", "Нажмите чтобы скопировать в буфер обмена");
                        __builder3.AddComponentParameter(13, "Style", "border-radius:unset;");
                        __builder3.AddAttribute(14, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) =>
                        {
                            // The tag text is the button's label.
                            __builder4.AddContent(15, tag.Tag);
                        }
                        ));
                        __builder3.CloseComponent();
                        // Plain whitespace between the two buttons of a pair.
                        __builder3.AddMarkupContent(16, "\r\n            ");
                        __builder3.OpenComponent<Radzen.Blazor.RadzenButton>(17);
                        __builder3.AddComponentParameter(18, "Icon", "clear");
                        __builder3.AddComponentParameter(19, "ButtonStyle", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Radzen.ButtonStyle>((Radzen.ButtonStyle)(ButtonStyle.Light)));
                        __builder3.AddComponentParameter(20, "Size", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Radzen.ButtonSize>((Radzen.ButtonSize)(ButtonSize.ExtraSmall)));
                        __builder3.AddComponentParameter(21, "title", "Удалить");
                        __builder3.AddComponentParameter(22, "Style", "border-radius:unset;");
                        // Sends only the Id; how the tag is removed and whether Tags changes is up
                        // to RemoveTag in the base class.
                        __builder3.AddComponentParameter(23, "Click", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>((object)this, new System.Func<Microsoft.AspNetCore.Components.Web.MouseEventArgs, System.Threading.Tasks.Task>(async (Microsoft.AspNetCore.Components.Web.MouseEventArgs args) => await RemoveTag(tag.Id)))));
                        __builder3.CloseComponent();
                    }
                    ));
                    __builder2.CloseComponent();
                }
                // Placed after the loop, so the input always follows the last tag.
                __builder2.OpenComponent<Radzen.Blazor.RadzenTextBox>(24);
                // Returning false for key code 13 cancels the browser's default action for Enter,
                // for example submitting an enclosing form.
                __builder2.AddComponentParameter(25, "onkeydown", "return event.keyCode !== 13;");
                __builder2.AddComponentParameter(26, "Style", "width: 7rem");
                // OnChange from the base class runs when focus leaves the box; apart from the
                // value binding, no other event here reacts to the typed text.
                __builder2.AddComponentParameter(27, "onfocusout", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.FocusEventArgs>((object)this, new System.Func<Microsoft.AspNetCore.Components.Web.FocusEventArgs, System.Threading.Tasks.Task>(OnChange)));
                __builder2.AddComponentParameter(28, "Placeholder", "Добавить тег");
                // Value, ValueChanged and ValueExpression together bind the box two-way to
                // SelectedTag, so the typed text is held in SelectedTag.
                __builder2.AddComponentParameter(29, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(this.SelectedTag));
                __builder2.AddComponentParameter(30, "ValueChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<string>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<string>((object)this, __value => this.SelectedTag = __value, this.SelectedTag))));
                __builder2.AddComponentParameter(31, "ValueExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<string>>>((System.Linq.Expressions.Expression<System.Func<string>>)(() => this.SelectedTag)));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
        }

        /// <summary>
        /// Calls a JavaScript function named copyToClipboard that the host page must define; if it
        /// is missing, the call fails with a JSException.
        /// </summary>
        private async Task CopyTextToClipboard(string text)
        {
            await JSRuntime.InvokeVoidAsync("copyToClipboard", text);
        }

        /// <summary>
        /// Supplied by dependency injection and used only by CopyTextToClipboard.
        /// </summary>
        [Inject] private IJSRuntime JSRuntime { get; set; }
    }
}
