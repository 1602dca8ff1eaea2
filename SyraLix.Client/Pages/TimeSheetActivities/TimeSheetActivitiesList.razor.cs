using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using SyraLix.Client.Pages.Components;
using Radzen;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.Activities;
using SyraLix.Shared.Models.Projects;
using SyraLix.Shared.Models.SubProjects;
using SyraLix.Client.Services.Users;

namespace SyraLix.Client.Pages.TimeSheetActivities;

public partial class TimeSheetActivitiesList
{
}
