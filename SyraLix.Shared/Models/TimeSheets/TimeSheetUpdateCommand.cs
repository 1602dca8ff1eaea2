using MediatR;

namespace SyraLix.Shared.Models.TimeSheets;

/// <summary>
/// The inherited Id picks the record. All other fields match TimeSheetCreateCommand but are
/// init-only.
/// </summary>
public sealed class TimeSheetUpdateCommand : BaseModel, IRequest<TimeSheetModel>
{
    public DateTime TimeSheetDate { get; init; }

    public long ProjectId { get; init; }

    public long SubProjectId { get; init; }

    public long ActivityId { get; init; }

    public string? Description { get; init; }

    public decimal Hours { get; init; }

    /// <summary>
    /// Id задачи во внешней системе
    /// </summary>
    public string? ExternalTaskId { get; init; }

    /// <summary>
    /// Ссылка на задачу во внешней системе
    /// </summary>
    public string? ExternalTaskUrl { get; init; }
}
