namespace SyraLix.Shared.Models.SubProjects;

public sealed class SubProjectModel : BaseModel
{
    /// <summary>
    /// This is the upper bound on Name length, and the template below puts the same value into its
    /// message.
    /// </summary>
    public const int NameMaxLength = 512;

    public const string NameRequiredValidatorText = "Необходимо заполнить наименование";

    /// <summary>
    /// The {0} placeholder takes the limit, so string.Format(template, NameMaxLength) gives a
    /// message ending in "512 символов".
    /// </summary>
    public const string NameMaxLengthValidatorTextTemplate = "Наименование не должно превышать {0} символов";

    public const string ObjectTitle = "Этап проекта";

    public const string ObjectsTitle = "Этапы проекта";

    /// <summary>
    /// The plain route name and the OData route name differ, so the two endpoints never share a
    /// path.
    /// </summary>
    public const string ObjectServiceRoute = "SubProjects";

    public const string ObjectODataServiceRoute = "SubProjectsOdata";

    /// <summary>
    /// Наименование
    /// </summary>
    public string Name { get; set; } = null!;

    /// <summary>
    /// Описание
    /// </summary>
    public string? Description { get; set; }

    /// <summary>
    /// Дата начала работ
    /// </summary>
    public DateTime? StartDate { get; set; }

    /// <summary>
    /// Дата окончания работ
    /// </summary>
    public DateTime? EndDate { get; set; }

    /// <summary>
    /// Бюджет
    /// </summary>
    public decimal? Budget { get; set; }

    /// <summary>
    /// Дата с планом сдачи актов
    /// </summary>
    public DateTime? ActSigningForecastDate { get; set; }

    /// <summary>
    /// Дата с фактом сдачи актов
    /// </summary>
    public DateTime? ActSigningDate { get; set; }

    /// <summary>
    /// Идентификатор проекта
    /// </summary>
    public long ProjectId { get; set; }

    /// <summary>
    /// Проект
    /// </summary>
    public string? ProjectName { get; set; }

    /// <summary>
    /// Идентификатор ответственного за утверждение ТШ проекта
    /// </summary>
    public string? ProjectApproverId { get; set; }
}
