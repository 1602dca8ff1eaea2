/*
 * One dated payment amount that must belong to an organization and an activity, and may also point
 * to a project and a subproject.
 */
namespace SyraLix.Domain.Core.Entities;

public class CashFlowItem
{
    public long Id { get; set; }

    public string Name { get; set; } = null!;

    public decimal Amount { get; set; }

    public DateTime PaymentDate { get; set; }

    public int Priority { get; set; }

    public int Status { get; set; }

    public long OrganizationId { get; set; }

    public Organization Organization { get; set; } = null!;

    public long CashFlowActivityId { get; set; }

    public CashFlowActivity Activity { get; set; } = null!;

    /// <summary>
    /// The project and subproject links are nullable independently; nothing here checks that the
    /// subproject belongs to the project.
    /// </summary>
    public long? ProjectId { get; set; }

    public Project? Project { get; set; }

    public long? SubProjectId { get; set; }

    public SubProject? SubProject { get; set; }
}
