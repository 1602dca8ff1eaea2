/*
 * Maps the JSON of a Jira issue: its key becomes TaskId, and fields.summary becomes the title.
 * Fields starts as a new instance, so it is not null when absent.
 */
using System.Text.Json.Serialization;

namespace SyraLix.Shared.Models.Jira;

/// <summary>
/// Задача Jira (GET issue/{key}).
/// </summary>
public class JiraTaskModel
{
    [JsonPropertyName("key")]
    public string TaskId { get; set; } = null!;

    [JsonPropertyName("fields")]
    public JiraTaskFields Fields { get; set; } = new();

    public class JiraTaskFields
    {
        [JsonPropertyName("summary")]
        public string Title { get; set; } = null!;
    }
}
