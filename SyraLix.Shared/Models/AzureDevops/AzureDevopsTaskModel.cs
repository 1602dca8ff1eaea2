/*
 * Maps the JSON of an Azure DevOps work item using System.Text.Json: the id, the title under
 * fields, and the browser link at _links.html.href. Nested objects start as new instances, so a
 * section absent from the JSON keeps its default instead of becoming null.
 */
using System.Text.Json.Serialization;

namespace SyraLix.Shared.Models.AzureDevops;

/// <summary>
/// Рабочий элемент Azure DevOps (GET wit/workitems/{id}).
/// </summary>
public class AzureDevopsTaskModel
{
    [JsonPropertyName("id")]
    public int TaskId { get; set; }

    [JsonPropertyName("fields")]
    public AzureDevopsTaskFields Fields { get; set; } = new();

    [JsonPropertyName("_links")]
    public AzureDevopsTaskLinks Links { get; set; } = new();

    public class AzureDevopsTaskFields
    {
        [JsonPropertyName("System.Title")]
        public string Title { get; set; } = null!;
    }

    public class AzureDevopsTaskLinks
    {
        [JsonPropertyName("html")]
        public AzureDevopsHtmlLink HtmlLinks { get; set; } = new();
    }

    public class AzureDevopsHtmlLink
    {
        [JsonPropertyName("href")]
        public string Link { get; set; } = null!;
    }
}
