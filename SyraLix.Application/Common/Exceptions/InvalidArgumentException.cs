namespace SyraLix.Application.Common.Exceptions;

/// <summary>
/// Неверный аргумент запроса (HTTP 400). Message — текст для пользователя, без имени параметра.
/// </summary>
public class InvalidArgumentException : ArgumentException
{
    private readonly string _message;

    public InvalidArgumentException(string message, string paramName)
        : base(message, paramName)
    {
        _message = message;
    }

    /// <summary>
    /// ArgumentException.Message adds the parameter name. This override returns only the given
    /// text.
    /// </summary>
    public override string Message => _message;
}
