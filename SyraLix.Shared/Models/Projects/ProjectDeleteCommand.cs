namespace SyraLix.Shared.Models.Projects;

/// <summary>
/// Команда удаления проекта.
/// </summary>
public sealed class ProjectDeleteCommand : BaseModel, IRequest<long>;
