/*
 * Wraps the result of a service call: a success flag, a title and message to show the user, and
 * the typed entity it returned.
 */
namespace SyraLix.Shared.Models;

public sealed class ApiResponseInfoModel
{
    public string Title { get; set; } = null!;

    public string Message { get; set; } = null!;
}

public sealed class ApiResponseModel<T> where T : new()
{
    public bool IsSuccessStatus { get; set; }

    public ApiResponseInfoModel ResultInfo { get; set; } = null!;

    public T EntityResult { get; set; } = default!;
}
