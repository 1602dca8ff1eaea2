/*
 * Project stages page base that adds nothing beyond the ProjectId parameter inherited from
 * ProjectComponentBase.
 */
using SyraLix.Shared.Constants;
using SyraLix.Shared.Models.Projects;
using Microsoft.AspNetCore.Components;

namespace SyraLix.Client.Pages.Project
{
    public class ProjectStagesMainBase : ProjectComponentBase
    {
    }
}
