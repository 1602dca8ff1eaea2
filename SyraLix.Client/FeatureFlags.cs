namespace SyraLix.Client;

/// <summary>
/// Флаги функций (секция FeatureManagement в wwwroot/appsettings.json).
/// </summary>
public enum FeatureFlags
{
    /// <summary>
    /// The member name is the key looked up in FeatureManagement, so renaming it changes which
    /// setting applies.
    /// </summary>
    CashFlow
}
