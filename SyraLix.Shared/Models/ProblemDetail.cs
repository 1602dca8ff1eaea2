/*
 * Mirrors the problem-details JSON shape and builds an ApiResponseInfoModel from a failed HTTP
 * response.
 */
using System.Net.Http.Json;
using System.Text.Json.Serialization;

namespace SyraLix.Shared.Models;

public class ProblemDetail
{
    [JsonPropertyName("type")]
    public string? Type { get; set; }

    [JsonPropertyName("title")]
    public string? Title { get; set; }

    [JsonPropertyName("status")]
    public int? Status { get; set; }

    [JsonPropertyName("detail")]
    public string? Detail { get; set; }

    [JsonPropertyName("instance")]
    public string? Instance { get; set; }

    /// <summary>
    /// Unmatched JSON members land here, and the ordinal comparer keeps keys that differ only by
    /// case apart.
    /// </summary>
    [JsonExtensionData]
    public IDictionary<string, object> Extensions { get; } =
        new Dictionary<string, object>(StringComparer.Ordinal);
    
    public static async Task<ApiResponseInfoModel> GetErrorInfo(HttpResponseMessage response, string actionText,
        string actionErrorText)
    {
        // Any failure while reading or parsing the body is caught, so the exception message takes
        // the place of Detail.
        try
        {
            var problemDetail = await response.Content.ReadFromJsonAsync<ProblemDetail>();
            // Title is always actionText; for example, "Save failed." with Detail "Name taken"
            // gives the Message "Save failed. Name taken".
            return new ApiResponseInfoModel { Title = actionText, Message = actionErrorText + " " + problemDetail.Detail };
        }
        catch (Exception ex)
        {
            return new ApiResponseInfoModel { Title = actionText, Message = actionErrorText + " " + ex.Message };
        }
    }
}
