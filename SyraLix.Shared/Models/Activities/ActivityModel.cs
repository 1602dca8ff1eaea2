/*
 * Activity read model that carries the sub-project name, project name and project approver id
 * alongside the activity's own fields.
 */
namespace SyraLix.Shared.Models.Activities;

/// <summary>
/// Активность (вид работ) этапа проекта.
/// </summary>
public class ActivityModel : BaseModel
{
    public string Name { get; set; } = null!;

    public string? Description { get; set; }

    public long SubProjectId { get; set; }

    public string? SubProjectName { get; set; }

    public string? ProjectName { get; set; }

    public string? ProjectApproverId { get; set; }
}
