/*
 * Turns validation, invalid-argument and not-found exceptions into ProblemDetails replies, leaving
 * every other exception to later handlers.
 */
using FluentValidation;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Mvc;
using SyraLix.Application.Common.Exceptions;

namespace SyraLix.Server.Infrastructure;

/// <summary>
/// Ошибки проверки и поиска — ProblemDetails с текстом в detail, который показывает клиент.
/// </summary>
public sealed class ApiExceptionHandler(IProblemDetailsService problemDetailsService) : IExceptionHandler
{
    public async ValueTask<bool> TryHandleAsync(HttpContext httpContext, Exception exception, CancellationToken cancellationToken)
    {
        // Validation messages are deduplicated and joined with spaces: "Name is required." twice
        // plus "Hours must be positive." once give "Name is required. Hours must be positive."
        var (status, detail) = exception switch
        {
            ValidationException e => (StatusCodes.Status400BadRequest, string.Join(" ", e.Errors.Select(f => f.ErrorMessage).Distinct())),
            InvalidArgumentException e => (StatusCodes.Status400BadRequest, e.Message),
            NotFoundException e => (StatusCodes.Status404NotFound, e.Message),
            _ => (0, null)
        };
        // Zero marks an unmapped exception; returning false lets the next handler or the default
        // response take it.
        if (status == 0)
        {
            return false;
        }

        // The status is set before writing, and the result reports whether a body was written.
        httpContext.Response.StatusCode = status;
        return await problemDetailsService.TryWriteAsync(new ProblemDetailsContext
        {
            HttpContext = httpContext,
            Exception = exception,
            ProblemDetails = new ProblemDetails { Status = status, Title = "Ошибка запроса", Detail = detail }
        });
    }
}
