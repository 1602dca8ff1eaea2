/*
 * Renders the Name parameter as bold text inside a level-five heading.
 */
using Microsoft.AspNetCore.Components;

namespace SyraLix.Client.Pages.Components
{
    public class FormPageName : ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // HTML:
            // <h5>
            //     <b>@Name</b>
            // </h5>

            __builder.OpenElement(0, "h5");
            __builder.OpenElement(1, "b");
            __builder.AddContent(2, Name);
            __builder.CloseElement();
            __builder.CloseElement();
        }

        /// <summary>
        /// Added with AddContent, so the value appears as encoded text and never as markup.
        /// </summary>
        [Parameter] public string Name { get; set; }
    }
}
