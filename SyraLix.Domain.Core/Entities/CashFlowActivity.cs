/*
 * Named cash flow category; the income and adjustment flags are independent, so both may be true
 * at once.
 */
namespace SyraLix.Domain.Core.Entities;

public class CashFlowActivity
{
    public long Id { get; set; }

    public string Name { get; set; } = null!;

    public string? Description { get; set; }

    public bool IsIncome { get; set; }

    public bool IsAdjustment { get; set; }
}
