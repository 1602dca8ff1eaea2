/*
 * Cash-flow record model with display names for its organization, project, sub-project and
 * activity.
 */
using SyraLix.Shared.Extensions;

namespace SyraLix.Shared.Models.CashFlowItems;

/// <summary>
/// Запись ДДС.
/// </summary>
public class CashFlowItemModel : BaseModel
{
    public string Name { get; set; } = null!;

    public decimal Amount { get; set; }

    public DateTime PaymentDate { get; set; }

    public int Priority { get; set; }

    public int Status { get; set; }

    /// <summary>
    /// Casts Status to CashFlowItemStatus and returns its Description text, falling back to the
    /// member name. A number with no matching member comes back as its digits, for example "7".
    /// </summary>
    public string StatusName => ((CashFlowItemStatus)Status).GetDescription();

    public long OrganizationId { get; set; }

    public string? OrganizationName { get; set; }

    public long? ProjectId { get; set; }

    public string? ProjectName { get; set; }

    public long? SubProjectId { get; set; }

    public string? SubProjectName { get; set; }

    public long CashFlowActivityId { get; set; }

    public string? ActivityName { get; set; }

    public bool ActivityIsIncome { get; set; }
}
