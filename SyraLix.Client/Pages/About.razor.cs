/*
 * Builds the /about page directly as a render tree: a PageTitle carrying the page title, a
 * FormPageName header showing the same text, then plain markup.
 */
using SyraLix.Client.Pages.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace SyraLix.Client.Pages
{
    [Route("/about")]
    public class About : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers 0 to 6 are constant literals so the renderer can match frames
            // between renders.
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder => titleBuilder.AddMarkupContent(2, "О системе")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n");
            builder.OpenComponent<FormPageName>(4);
            builder.AddComponentParameter(5, "Name", "О системе");
            builder.CloseComponent();
            builder.AddMarkupContent(6, "\r\n\r\nЗдесь пока ничего нет!");
        }
    }
}
