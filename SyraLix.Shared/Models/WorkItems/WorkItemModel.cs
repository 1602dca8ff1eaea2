using SyraLix.Shared.Extensions;

namespace SyraLix.Shared.Models.WorkItems;

/// <summary>
/// StatusName, ItemTypeName and ValueAreaName are computed from the int fields on every read. In C#
/// casting an int that matches no enum member still succeeds, and the result goes to
/// GetDescription. When ValueArea is null, ValueAreaName is an empty string. Tags and ProjectName
/// start as null until assigned.
/// </summary>
public sealed class WorkItemModel : BaseModel
{
    /// <summary>
    /// This is twice SubProjectModel.NameMaxLength, so the template below renders as "Наименование
    /// не должно превышать 1024 символов".
    /// </summary>
    public const int NameMaxLength = 1024;

    public const string NameRequiredValidatorText = "Необходимо заполнить наименование";

    public const string NameMaxLengthValidatorTextTemplate = "Наименование не должно превышать {0} символов";

    public const string CommentsTitle = "Комментарии рабочего элемента";

    public const string TagsTitle = "Тег рабочего элемента";

    public const string ObjectTitle = "Рабочий элемент";

    public const string ObjectsTitle = "Рабочие элементы";

    public const string ObjectServiceRoute = "WorkItems";

    /// <summary>
    /// Work items, their comments and their tags each have their own OData route name.
    /// </summary>
    public const string ObjectODataServiceRoute = "WorkItemsOdata";

    public const string CommentsODataServiceRoute = "WorkItemCommentsOdata";

    public const string TagsODataServiceRoute = "WorkItemTagsOdata";

    /// <summary>
    /// Наименование
    /// </summary>
    public string Name { get; set; } = null!;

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
    public string StatusName => ((WorkItemStatus)Status).GetDescription();

    /// <summary>
    /// Тип
    /// </summary>
    public int ItemType { get; set; }

    /// <summary>
    /// Наименование типа
    /// </summary>
    public string ItemTypeName => ((WorkItemType)ItemType).GetDescription();

    /// <summary>
    /// Ценность
    /// </summary>
    public int? ValueArea { get; set; }

    /// <summary>
    /// Наименование ценности
    /// </summary>
    public string ValueAreaName => ValueArea.HasValue ? ((WorkItemValueArea)ValueArea.Value).GetDescription() : string.Empty;

    /// <summary>
    /// Идентификатор активности
    /// </summary>
    public long? ActivityId { get; set; }

    /// <summary>
    /// Активность
    /// </summary>
    public string? ActivityName { get; set; }

    /// <summary>
    /// Приоритет
    /// </summary>
    public int? Priority { get; set; }


    /// <summary>
    /// Дата создания
    /// </summary>
    public DateTime CreatedDate { get; set; }



    /// <summary>
    /// Идентификатор автора
    /// </summary>
    public string AuthorId { get; set; } = null!;

    /// <summary>
    /// Автор
    /// </summary>
    public string? AuthorName { get; set; }

    /// <summary>
    /// Идентификатор ответственного
    /// </summary>
    public string? AssignedUserId { get; set; }

    /// <summary>
    /// Ответственный
    /// </summary>
    public string? AssignedUserName { get; set; }

    /// <summary>
    /// Дата обновления
    /// </summary>
    public DateTime? UpdatedDate { get; set; }

    /// <summary>
    /// Дата начала
    /// </summary>
    public DateTime? StartDate { get; set; }

    /// <summary>
    /// Плановая дата завершения
    /// </summary>
    public DateTime? TargetDate { get; set; }


    /// <summary>
    /// Крайняя дата выполнения
    /// </summary>
    public DateTime? DeadlineDate { get; set; }

    /// <summary>
    /// Первоначальная оценка
    /// </summary>
    public decimal? OriginalEstimate { get; set; }

    /// <summary>
    /// Осталось
    /// </summary>
    public decimal? RemainingWork { get; set; }

    /// <summary>
    /// Завершено
    /// </summary>
    public decimal? CompletedWork { get; set; }

    /// <summary>
    /// Порядковый номер
    /// </summary>
    public long? OrderNumber { get; set; }

    /// <summary>
    /// Иденрификатор родительского
    /// </summary>
    public long? ParentId { get; set; }

    /// <summary>
    /// Родительский
    /// </summary>
    public string? ParentName { get; set; }

    /// <summary>
    /// Идентификатор проекта
    /// </summary>
    public long ProjectId { get; set; }

    /// <summary>
    /// Проект
    /// </summary>
    public string ProjectName { get; set; } = null!;

    /// <summary>
    /// Идентификатор спринта
    /// </summary>
    public long? SprintId { get; set; }

    /// <summary>
    /// Спринт
    /// </summary>
    public string? SprintName { get; set; }

    /// <summary>
    /// Идентификатор доски
    /// </summary>
    public long? BoardId { get; set; }

    /// <summary>
    /// Теги
    /// </summary>
    public IEnumerable<WorkItemTagModel> Tags { get; set; } = null!;

    /// <summary>
    /// Признак наличия дочерних
    /// </summary>
    public bool HasChildren { get; set; }
}
