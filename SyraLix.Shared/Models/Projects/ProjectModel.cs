namespace SyraLix.Shared.Models.Projects;

/// <summary>
/// Модель проекта в системе управления деятельностью.
/// </summary>
public sealed class ProjectModel : BaseModel
{
    /// <summary>
    /// Максимальная длина имени проекта.
    /// </summary>
    public const int NameMaxLength = 512;

    /// <summary>
    /// Максимальная длина Url API внешней системы управления задачами.
    /// </summary>
    public const int ExternalTaskTrackerApiUrlMaxLength = 1024;

    /// <summary>
    /// Максимальная длина имени пользователя API внешней системы управления задачами.
    /// </summary>
    public const int ExternalTaskTrackerApiUsernameMaxLength = 128;

    /// <summary>
    /// Сообщение об обязательности наименования.
    /// </summary>
    public const string NameRequiredValidatorText = "Необходимо заполнить наименование";

    /// <summary>
    /// Сообщение о максимальной длине наименования.
    /// </summary>
    public const string NameMaxLengthValidatorTextTemplate = "Наименование не должно превышать {0} символов";

    /// <summary>
    /// Сообщение об обязательности Url API внешней системы управления задачами.
    /// </summary>
    public const string ExternalTaskTrackerApiUrlRequiredValidatorText = "Необходимо заполнить Url";

    /// <summary>
    /// Сообщение о максимальной длине Url API внешней системы управления задачами.
    /// </summary>
    public const string ExternalTaskTrackerApiUrlMaxLengthValidatorTextTemplate = "Url не должно превышать {0} символов";

    /// <summary>
    /// Сообщение об обязательности имени пользователя API внешней системы управления задачами.
    /// </summary>
    public const string
        ExternalTaskTrackerApiUsernameRequiredValidatorText = "Необходимо заполнить имя пользователя";

    /// <summary>
    /// Сообщение о максимальной длине имени пользователя API внешней системы управления задачами.
    /// </summary>
    public const string
        ExternalTaskTrackerApiUsernameMaxLengthValidatorTextTemplate =
            "Имя пользователя не должно превышать {0} символов";

    /// <summary>
    /// Texts for the set-logo action. Once LogoContent is set, Logo returns it in place of the
    /// default image path. Setting LogoContent back to null brings the default path back.
    /// </summary>
    public const string ObjectSetLogoText = "Установка логотипа";
    public const string ObjectSetLogoErrorText = "Ошибка установки логотипа";
    public const string ObjectSetLogoSuccessText = "Логотип установлен";

    /// <summary>
    /// Texts for the API parameters step. ProjectSetExternalTaskTrackerParametersCommand sets the
    /// tracker id, URL, username and password together. The URL is limited to 1024 characters and
    /// the username to 128. No limit is declared for the password.
    /// </summary>
    public const string SetExternalTaskTrackerParametersText = "Установка параметров API";
    public const string SetExternalTaskTrackerParametersErrorText = "Ошибка установки параметров API";
    public const string SetExternalTaskTrackerParametersSuccessText = "Параметры API установлены";

    /// <summary>
    /// Singular and plural titles for the object. The project name limit is 512 characters, and the
    /// {0} in the name template takes that length.
    /// </summary>
    public const string ObjectTitle = "Проект";
    public const string ObjectsTitle = "Проекты";
    /// <summary>
    /// The OData route is the plain route with an Odata suffix, matching the other models.
    /// </summary>
    public const string ObjectServiceRoute = "Projects";
    public const string ObjectODataServiceRoute = "ProjectsOdata";

    /// <summary>
    /// Наименование проекта.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Описание проекта.
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Идентификатор согласующего проект.
    /// </summary>
    public string ApproverId { get; set; }

    /// <summary>
    /// Имя согласующего проект.
    /// </summary>
    public string ApproverName { get; set; }
    
    /// <summary>
    /// Содержимое логотипа.
    /// </summary>
    public string LogoContent { get; set; }
    
    /// <summary>
    /// Путь до логотипа.
    /// </summary>
    public string Logo => LogoContent ?? "/images/hands.png";

    /// <summary>
    /// Идентификатор внешней системы управления задачами.
    /// </summary>
    public int? ExternalTaskTrackerId { get; set; }

    /// <summary>
    /// Url API внешней системы управления задачами.
    /// </summary>
    public string ExternalTaskTrackerApiUrl { get; set; }

    /// <summary>
    /// Имя пользователя API внешней системы управления задачами.
    /// </summary>
    public string ExternalTaskTrackerApiUsername { get; set; }

    /// <summary>
    /// Пароль пользователя API внешней системы управления задачами.
    /// </summary>
    public string ExternalTaskTrackerApiPassword { get; set; }

    /// <summary>
    /// Идентификатор заказчика проекта.
    /// </summary>
    public long? CustomerId { get; set; }

    /// <summary>
    /// Имя заказчика проекта.
    /// </summary>
    public string CustomerName { get; set; }
}
