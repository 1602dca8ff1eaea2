/*
 * A keyed board model with a name-length limit constant and display titles.
 */
namespace SyraLix.Shared.Models.WorkItems;

public class WorkItemsBoardModel : BaseModel
{
    public const int NameMaxLength = 512;

    public const string ObjectTitle = "Доска";

    public const string ObjectsTitle = "Доски";
}
