using MediatR;

namespace SyraLix.Shared.Models.TimeSheets;

/// <summary>
/// The reply is a list because one search can return several tasks.
/// </summary>
public class TimeSheetGetExternalTaskInfoQuery : IRequest<List<ExternalTaskModel>>
{
    /// <summary>
    /// Идентификатор проекта в Manage.dev
    /// </summary>
    public long ProjectId { get; init; }

    /// <summary>
    /// Id задачи из внешней системы
    /// </summary>
    public string ExternalTaskId { get; init; } = null!;
}
