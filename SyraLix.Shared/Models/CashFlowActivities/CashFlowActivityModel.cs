namespace SyraLix.Shared.Models.CashFlowActivities;

/// <summary>
/// Статья ДДС.
/// </summary>
public class CashFlowActivityModel : BaseModel
{
    /// <summary>
    /// IsAdjustment appears only here, never in the create or update command.
    /// </summary>
    public string Name { get; set; } = null!;

    public string? Description { get; set; }

    /// <summary>
    /// Приход (иначе расход)
    /// </summary>
    public bool IsIncome { get; set; }

    /// <summary>
    /// Статья корректировки остатка
    /// </summary>
    public bool IsAdjustment { get; set; }
}
