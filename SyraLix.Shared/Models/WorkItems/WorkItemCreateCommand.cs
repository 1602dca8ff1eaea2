/*
 * Declares an empty sealed class with no members and no request interface.
 */
namespace SyraLix.Shared.Models.WorkItems;

public sealed class WorkItemCreateCommand;
