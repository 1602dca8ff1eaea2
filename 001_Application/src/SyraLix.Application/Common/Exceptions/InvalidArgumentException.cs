namespace SyraLix.Application.Common.Exceptions;

/// <summary>
/// Неверный аргумент запроса (HTTP 400).
/// </summary>
public class InvalidArgumentException : ArgumentException
{
    public InvalidArgumentException(string message, string paramName)
        : base(message, paramName)
    {
    }
}
