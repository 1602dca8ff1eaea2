using System.ComponentModel;
using System.Reflection;

namespace SyraLix.Shared.Extensions;

/// <summary>
/// Falls back to the plain name, so a value without [Description] still gets text.
/// </summary>
public static class EnumExtensions
{
    /// <summary>
    /// Текст атрибута [Description] значения, иначе его имя.
    /// </summary>
    public static string GetDescription(this Enum value)
    {
        var name = value.ToString();
        // A combined or undefined value such as "5" or "A, B" has no field, so the name is used.
        var field = value.GetType().GetField(name);
        return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? name;
    }
}
