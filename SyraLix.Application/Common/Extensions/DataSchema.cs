namespace SyraLix.Application.Common.Extensions;

/// <summary>
/// Размеры полей схемы данных.
/// </summary>
public static class DataSchema
{
    /// <summary>
    /// Name validators reject longer names before they are saved.
    /// </summary>
    public const int NameMaximumLength = 1024;
}
