/*
 * Declares a contract for models exposing a readable and writable long Id key.
 */
namespace SyraLix.Shared.Models
{
    public interface IModelWithKey
    {
        public long Id { get; set; }
    }
}
