namespace SyraLix.Shared.Models.Projects;

/// <summary>
/// Команда на установку логотипа проекта.
/// </summary>
public sealed class ProjectSetLogoCommand : IRequest<ProjectModel>
{
    /// <summary>
    /// Идентификатор записи.
    /// </summary>
    public long Id { get; init; }

    /// <summary>
    /// Содержимое логотипа.
    /// </summary>
    public string LogoContent { get; init; }
}
