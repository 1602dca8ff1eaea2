/*
 * Gives derived models a long Id and implements IModelWithKey.
 */
namespace SyraLix.Shared.Models;

public abstract class BaseModel : IModelWithKey
{
    public long Id { get; set; }
}
