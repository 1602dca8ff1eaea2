using MediatR;

namespace SyraLix.Shared.Models.SubProjects;

/// <summary>
/// It has the same fields as SubProjectCreateCommand plus the inherited Id that selects the record.
/// Every field is init-only, so the command is fixed once built.
/// </summary>
public sealed class SubProjectUpdateCommand : BaseModel, IRequest<SubProjectModel>
{
    /// <summary>
    /// Наименование
    /// </summary>
    public string Name { get; init; } = null!;

    /// <summary>
    /// Описание
    /// </summary>
    public string? Description { get; init; }

    /// <summary>
    /// Идентификатор проекта
    /// </summary>
    public long ProjectId { get; init; }

    /// <summary>
    /// Дата начала работ
    /// </summary>
    public DateTime? StartDate { get; init; }

    /// <summary>
    /// Дата окончания работ
    /// </summary>
    public DateTime? EndDate { get; init; }

    /// <summary>
    /// Бюджет
    /// </summary>
    public decimal? Budget { get; init; }

    /// <summary>
    /// Дата с планом сдачи актов
    /// </summary>
    public DateTime? ActSigningForecastDate { get; init; }

    /// <summary>
    /// Дата с фактом сдачи актов
    /// </summary>
    public DateTime? ActSigningDate { get; init; }
}
