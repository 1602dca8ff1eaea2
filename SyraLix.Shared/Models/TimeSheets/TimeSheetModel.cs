using SyraLix.Shared.Extensions;

namespace SyraLix.Shared.Models.TimeSheets;

/// <summary>
/// This model holds the time-sheet record together with its limits, route names and the texts used
/// for each action.
/// </summary>
public sealed class TimeSheetModel : BaseModel
{
    /// <summary>
    /// These are the length limits for the external task fields; a task id of 129 characters
    /// already exceeds ExternalTaskIdMaxLength.
    /// </summary>
    public const int ExternalTaskIdMaxLength = 128;

    public const int ExternalTaskUrlMaxLength = 1024;

    /// <summary>
    /// Paired texts such as ObjectCopyText and ObjectCopyErrorText fit ProblemDetail.GetErrorInfo:
    /// the first becomes Title, and Message becomes "Ошибка копирования ТШ " followed by the server
    /// detail.
    /// </summary>
    public const string ObjectCopyText = "Копирование ТШ";

    public const string ObjectCopyErrorText = "Ошибка копирования ТШ";

    public const string ObjectApproveErrorText = "Ошибка утверждения ТШ";

    /// <summary>
    /// This message is for approving with no records chosen. ObjectRejectValidationErrorText is its
    /// counterpart for rejection.
    /// </summary>
    public const string ObjectApproveValidationErrorText = "Не выбрано ни одной записи для утверждения";

    public const string ObjectApproveText = "Утверждение ТШ";

    public const string ObjectApproveSuccessText = "ТШ утверждены";

    public const string GetExternalTaskInfoErrorText = "Ошибка запроса данных о задачах из внешних систем";

    public const string GetExternalTaskInfoValidationErrorText = "Необходимо указать идентификатор проекта и номер задачи для поиска";

    public const string GetExternalTaskInfoText = "Запрос данных о задачах из внешних систем";

    public const string ObjectRejectErrorText = "Ошибка отклонения ТШ";

    public const string ObjectRejectValidationErrorText = "Не выбрано ни одной записи для отклонения";

    public const string ObjectRejectText = "Отклонение ТШ";

    public const string ObjectRejectSuccessText = "ТШ отклонены";

    public const string ObjectCopySuccessText = "Копия ТШ успешно создана";

    public const string ObjectImportErrorText = "Ошибка импорта ТШ";

    public const string ObjectImportText = "Импорт ТШ";

    public const string ObjectImportSuccessText = "ТШ импортированы";

    /// <summary>
    /// The singular and plural titles are the same string.
    /// </summary>
    public const string ObjectTitle = "ТШ";

    public const string ObjectsTitle = "ТШ";

    public const string ObjectServiceRoute = "TimeSheets";

    /// <summary>
    /// The plain route name and the OData route name differ, so the two endpoints never share a
    /// path.
    /// </summary>
    public const string ObjectODataServiceRoute = "TimeSheetsOdata";

    /// <summary>
    /// Дата создания
    /// </summary>
    public DateTime CreatedDate { get; set; }

    /// <summary>
    /// Дата трудозатрат
    /// </summary>
    public DateTime TimeSheetDate { get; set; }

    /// <summary>
    /// Идентификатор автора ТШ
    /// </summary>
    public string AuthorId { get; set; } = null!;

    /// <summary>
    /// Автор ТШ
    /// </summary>
    public string? AuthorName { get; set; }

    /// <summary>
    /// Идентификатор проекта
    /// </summary>
    public long ProjectId { get; set; }

    /// <summary>
    /// Проект
    /// </summary>
    public string? ProjectName { get; set; }

    /// <summary>
    /// Идентификатор утверждающего проекта
    /// </summary>
    public string? ProjectApproverId { get; set; }

    /// <summary>
    /// Идентификатор этапа проекта
    /// </summary>
    public long SubProjectId { get; set; }

    /// <summary>
    /// Этап проекта
    /// </summary>
    public string? SubProjectName { get; set; }

    /// <summary>
    /// Идентификатор активности
    /// </summary>
    public long ActivityId { get; set; }

    /// <summary>
    /// Активность
    /// </summary>
    public string? ActivityName { get; set; }

    /// <summary>
    /// Описание
    /// </summary>
    public string? Description { get; set; }

    /// <summary>
    /// Статус
    /// </summary>
    public int Status { get; set; }

    /// <summary>
    /// Наименование статуса
    /// </summary>
    public string StatusName => ((TimeSheetStatus)Status).GetDescription();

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
