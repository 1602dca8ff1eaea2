/*
 * Enum helpers in the root Extensions namespace that defer to
 * SyraLix.Shared.Extensions.EnumExtensions for descriptions.
 */
namespace Extensions;

/// <summary>
/// Описания значений перечислений для списков и уведомлений.
/// </summary>
public static class AppEnumExtensions
{
    public static string GetDescription(this Enum value) => SyraLix.Shared.Extensions.EnumExtensions.GetDescription(value);

    public static Dictionary<int, string> GetDictionaryWithAttributeDescription<TEnum>() where TEnum : struct, Enum
    {
        // Distinct drops repeated values, so aliased members cannot make ToDictionary throw on a
        // duplicate key.
        return Enum.GetValues<TEnum>().Distinct().ToDictionary(v => Convert.ToInt32(v), v => GetDescription(v));
    }
}
