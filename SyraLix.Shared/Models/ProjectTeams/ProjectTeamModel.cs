/*
 * Project team model with a name, a description, a default flag, and title and route constants.
 */
namespace SyraLix.Shared.Models.ProjectTeams;

public sealed class ProjectTeamModel : BaseModel
{
    /// <summary>
    /// Maximum length of Name; this class does not check it.
    /// </summary>
    public const int NameMaxLength = 512;

    public const string ObjectTitle = "Команда проекта";
    public const string ObjectsTitle = "Команды проекта";
    public const string ObjectServiceRoute = "ProjectTeams";
    public const string ObjectODataServiceRoute = "ProjectTeamsOdata";

    public string Name { get; set; }

    public string Description { get; set; }

    public bool IsDefault { get; set; }
}
