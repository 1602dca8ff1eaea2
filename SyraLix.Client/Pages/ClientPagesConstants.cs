namespace SyraLix.Client.Pages;

/// <summary>
/// Настройки страниц с гридами.
/// </summary>
public static class ClientPagesConstants
{
    /// <summary>
    /// Page size used when the grid sends no Top. It is one of the offered options.
    /// </summary>
    public const int DataGridTop = 20;

    public static readonly IEnumerable<int> DataGridPageSizeOptions = [10, 20, 50, 100];
}
