namespace SyraLix.Shared.Models.Organizations;

/// <summary>
/// Not sealed, unlike the other models here. The name limit is 1024 characters, twice the project
/// limit of 512. The {0} in the template takes a length such as 1024.
/// </summary>
public class OrganizationModel : BaseModel
{
    /// <summary>
    /// Максимальная длина имени.
    /// </summary>
    public const int NameMaxLength = 1024;
    
    /// <summary>
    /// Текст ошибки обязательности имени.
    /// </summary>
    public const string NameRequiredValidatorText = "Необходимо заполнить наименование";
    
    /// <summary>
    /// Текст ошибки максимальной длины имени.
    /// </summary>
    public const string NameMaxLengthValidatorTextTemplate = "Наименование не должно превышать {0} символов";

    public const string ObjectTitle = "Организация";
    public const string ObjectsTitle = "Организации";
    public const string ObjectServiceRoute = "Organizations";
    public const string ObjectODataServiceRoute = "OrganizationsOdata";
    
    public string Name { get; set; }

    public string Description { get; set; }
}
