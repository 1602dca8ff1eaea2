namespace SyraLix.Client.Pages;

/// <summary>
/// Объект формы не найден на сервере.
/// </summary>
public class ObjectNotFoundException(string message) : Exception(message);
