/*
 * Backs a tag list: typed text is raised as a new tag and a removal as a tag id, while the parent
 * owns Tags.
 */
using SyraLix.Shared.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace SyraLix.Client.Pages.Components
{
    public class TagListBase : ComponentBase
    {
        [Parameter] public List<TagModel> Tags { get; set; }
        [Parameter] public EventCallback<string> TagAdded { get; set; }
        [Parameter] public EventCallback<long> TagRemoved { get; set; }

        protected string SelectedTag { get; set; }

        /// <summary>
        /// Blank or whitespace input is ignored. Otherwise the text goes out through TagAdded and
        /// the field is cleared after the parent's handler completes.
        /// </summary>
        protected async Task OnChange(FocusEventArgs args)
        {
            if (string.IsNullOrWhiteSpace(SelectedTag))
                return;

            await TagAdded.InvokeAsync(SelectedTag);

            SelectedTag = string.Empty;
        }

        protected async Task RemoveTag(long tagId)
        {
            await TagRemoved.InvokeAsync(tagId);
        }
    }
}
