namespace SyraLix.Application.Common.Exceptions;

/// <summary>
/// Объект не найден (HTTP 404).
/// </summary>
public class NotFoundException : Exception
{
    /// <summary>
    /// The message names the object and its key.
    /// </summary>
    public NotFoundException(string name, object key)
        : base($"Объект \"{name}\" ({key}) не найден.")
    {
    }
}
