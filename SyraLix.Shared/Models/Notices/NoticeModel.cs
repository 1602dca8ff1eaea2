/*
 * Notice model built on BaseModel with a type ID, a creation time, a message and a list of queue
 * items. It also holds fixed Russian interface texts and service route names.
 */
namespace SyraLix.Shared.Models.Notices;

/// <summary>
/// Модель уведомления.
/// </summary>
public sealed class NoticeModel : BaseModel
{
    /// <summary>
    /// Texts for the read-notice action: the general error, the missing-notice-ID message and the
    /// action title.
    /// </summary>
    public const string ReadNoticeErrorText = "При прочтении уведомления произошла ошибка";
    public const string ReadNoticeValidationErrorText = "Необходимо указать идентификатор уведомления";
    public const string ReadNoticeText = "Прочтение уведомления";

    public const string UnreadCountText = "Запрос непрочитанных уведомлений";
    public const string UnreadCountErrorText = "При запросе непрочитанных уведомлений произошла ошибка";

    public const string ObjectTitle = "Уведомление";
    public const string ObjectsTitle = "Уведомления";
    /// <summary>
    /// Route segments for the regular service and its OData counterpart.
    /// </summary>
    public const string ObjectServiceRoute = "Notices";
    public const string ObjectODataServiceRoute = "NoticesOdata";

    /// <summary>
    /// Идентификатор типа уведомления
    /// </summary>
    public int NoticeTypeId { get; set; }

    /// <summary>
    /// Дата/время создания оповещения
    /// </summary>
    public DateTime CreatedAt { get; set; }

    /// <summary>
    /// Сообщение
    /// </summary>
    public string Message { get; set; }

    /// <summary>
    /// Список уведомлений
    /// </summary>
    public List<NoticeQueueItemModel> NoticeQueueItems { get; set; }
}
