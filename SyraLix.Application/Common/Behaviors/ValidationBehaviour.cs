/*
 * Runs every registered validator for a request before the next pipeline step. If any fail, it
 * throws one ValidationException carrying all their errors.
 */
using FluentValidation;

using MediatR;

namespace SyraLix.Application.Common.Behaviors;

/// <summary>
/// Проверяет запрос всеми его валидаторами до обработчика; ошибки — FluentValidation.ValidationException.
/// </summary>
public sealed class ValidationBehaviour<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse>
    where TRequest : notnull
{
    private readonly IEnumerable<IValidator<TRequest>> _validators;

    public ValidationBehaviour(IEnumerable<IValidator<TRequest>> validators)
    {
        _validators = validators;
    }

    public async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, CancellationToken cancellationToken)
    {
        // With no validators the request passes straight to next.
        if (_validators.Any())
        {
            var context = new ValidationContext<TRequest>(request);
            // All validators share one context and run concurrently. Errors are gathered only
            // after all finish, so one failing validator does not hide another's messages.
            var results = await Task.WhenAll(_validators.Select(v => v.ValidateAsync(context, cancellationToken)));
            var failures = results.SelectMany(r => r.Errors).Where(f => f != null).ToList();
            if (failures.Count != 0)
            {
                throw new ValidationException(failures);
            }
        }

        return await next();
    }
}
