using MediatR;

namespace SyraLix.Shared.Models.TimeSheets;

/// <summary>
/// The setters are mutable, unlike the init-only TimeSheetUpdateCommand. The external task fields
/// correspond to TimeSheetModel's limits of 128 and 1024. Hours is a decimal, so 0.1 is stored
/// exactly.
/// </summary>
public sealed class TimeSheetCreateCommand : IRequest<TimeSheetModel>
{
    /// <summary>
    /// Дата
    /// </summary>
    public DateTime TimeSheetDate { get; set; }

    /// <summary>
    /// Идентификатор проекта
    /// </summary>
    public long ProjectId { get; set; }

    /// <summary>
    /// Идентификатор этапа проекта
    /// </summary>
    public long SubProjectId { get; set; }

    /// <summary>
    /// Идентификатор активности
    /// </summary>
    public long ActivityId { get; set; }

    /// <summary>
    /// Описание
    /// </summary>
    public string? Description { get; set; }

    /// <summary>
    /// Часы
    /// </summary>
    public decimal Hours { get; set; }

    /// <summary>
    /// Id задачи во внешней системе
    /// </summary>
    public string? ExternalTaskId { get; set; }

    /// <summary>
    /// Ссылка на задачу во внешней системе
    /// </summary>
    public string? ExternalTaskUrl { get; set; }
}
