/*
 * Holds message templates for notices, keyed by the integer value of the notice type.
 */
using SyraLix.Shared.Models.Notices;

namespace SyraLix.Application;

/// <summary>
/// Шаблоны текстов уведомлений по типу уведомления.
/// </summary>
public static class NoticeHelper
{
    /// <summary>
    /// Templates take one or two composite-format placeholders, so callers must pass a matching
    /// number of arguments to string.Format. Looking up a type with no entry through the indexer
    /// throws KeyNotFoundException.
    /// </summary>
    public static readonly IReadOnlyDictionary<int, string> NoticeTypeMessages = new Dictionary<int, string>
    {
        [(int)NoticeType.TimeSheetReject] = "Отклонены таймшиты за даты: {0}",
        [(int)NoticeType.WorkItemUpdate] = "Рабочий элемент {0} изменен",
        [(int)NoticeType.WorkItemAddComment] = "В рабочий элемент {0} добавлен комментарий",
        [(int)NoticeType.WorkItemAddTag] = "В рабочий элемент {0} добавлен тег {1}",
        [(int)NoticeType.WorkItemChangeAssignedUser] = "В рабочем элементе {0} изменен исполнитель: {1}",
        [(int)NoticeType.WorkItemChangeStatus] = "В рабочем элементе {0} изменен статус: {1}",
        [(int)NoticeType.WorkItemCopy] = "Создана копия рабочего элемента {0}",
        [(int)NoticeType.WorkItemRemoveTag] = "В рабочем элементе {0} удален тег",
        [(int)NoticeType.ProjectTeamAddMember] = "Вас добавили в команду {0} проекта {1}",
        [(int)NoticeType.ProjectTeamRemoveMember] = "Вас удалили из команды {0} проекта {1}",
    };
}
