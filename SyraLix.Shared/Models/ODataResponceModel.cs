/*
 * Maps an OData JSON payload to typed properties: the context URL, the total count and the value
 * array.
 */
using System.Text.Json.Serialization;

namespace SyraLix.Shared.Models;

public sealed class ODataResponceModel<T>
{
    [JsonPropertyName("@odata.context")]
    public string ContextUrl { get; set; } = null!;

    [JsonPropertyName("@odata.count")]
    public int Count { get; set; }

    [JsonPropertyName("value")]
    public IEnumerable<T> Data { get; set; } = null!;
}
