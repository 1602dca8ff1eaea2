using SyraLix.Shared.Enums;
using SyraLix.Shared.Models.Users;
using SyraLix.Shared.Roles;
using Microsoft.AspNetCore.Authorization;

using Microsoft.FeatureManagement;
using Radzen;

namespace SyraLix.Client.Pages.Users;

[Authorize(Policy = "CanManageUsers")]
public partial class UserEditForm : UserEditFormBase
{
}
