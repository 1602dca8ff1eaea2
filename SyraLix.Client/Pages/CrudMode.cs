namespace SyraLix.Client.Pages;

/// <summary>
/// Режим формы объекта.
/// </summary>
public enum CrudMode
{
    /// <summary>
    /// Each value names the single operation the object form is opened for.
    /// </summary>
    View,
    Create,
    Update,
    Delete
}
