namespace SyraLix.Shared.Models;

/// <summary>
/// Lets callers write response.GetErrorInfo. The parsing lives in ProblemDetail.
/// </summary>
public static class HttpResponseMessageExtensions
{
    /// <summary>
    /// Текст ошибки из ProblemDetails ответа.
    /// </summary>
    public static Task<ApiResponseInfoModel> GetErrorInfo(this HttpResponseMessage response, string actionText, string actionErrorText)
        => ProblemDetail.GetErrorInfo(response, actionText, actionErrorText);
}
