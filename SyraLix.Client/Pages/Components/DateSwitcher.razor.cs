/*
 * Renders a centered row, 50px high, with a "<" button, the current period label and a ">" button.
 * The buttons call DecreaseMonth and IncreaseMonth from DateSwitcherBase and the label shows its
 * GetPeriodName, so the period state and navigation logic live in the base class and this class
 * only builds the markup.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen;
using Radzen.Blazor;

#pragma warning disable BL0005

namespace SyraLix.Client.Pages.Components
{
    public class DateSwitcher : DateSwitcherBase
    {
        /// <summary>
        /// Sequence numbers are fixed literals so Blazor's diff can match frames between renders.
        /// Gaps such as 12 and 19 are harmless, but reusing a number for a different frame would
        /// confuse the diff.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex flex-row justify-content-center align-items-center");
            builder.AddAttribute(2, "style", "height: 50px;");

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "p-2");
            builder.OpenComponent<RadzenButton>(5);
            // Passing this as the receiver makes the component re-render after the awaited month
            // change completes, so the label picks up the new period.
            builder.AddAttribute(6, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, async args => await DecreaseMonth()));
            builder.AddAttribute(7, "Text", "<");
            builder.AddAttribute(8, "Variant", Variant.Outlined);
            builder.AddAttribute(9, "ButtonStyle", ButtonStyle.Base);
            builder.AddAttribute(10, "Size", ButtonSize.Medium);
            builder.AddAttribute(11, "Class", "rz-border-radius-10 rz-shadow-10");
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "p-2");
            builder.OpenComponent<RadzenText>(15);
            builder.AddAttribute(16, "TextStyle", TextStyle.Subtitle2);
            builder.AddAttribute(17, "ChildContent", (RenderFragment)(childBuilder =>
            {
                // A null period name renders as empty text instead of failing.
                childBuilder.AddContent(18, GetPeriodName ?? "");
            }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "p-2");
            builder.OpenComponent<RadzenButton>(22);
            builder.AddAttribute(23, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, async args => await IncreaseMonth()));
            builder.AddAttribute(24, "Text", ">");
            builder.AddAttribute(25, "Variant", Variant.Outlined);
            builder.AddAttribute(26, "ButtonStyle", ButtonStyle.Base);
            builder.AddAttribute(27, "Size", ButtonSize.Medium);
            builder.AddAttribute(28, "Class", "rz-border-radius-10 rz-shadow-10");
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
