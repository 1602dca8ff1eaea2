using SyraLix.Shared.Models.Users;
using Microsoft.AspNetCore.Authorization;

using Microsoft.FeatureManagement;
using Radzen;

namespace SyraLix.Client.Pages.Users;

[Authorize(Policy = "CanManageUsers")]
public partial class UserEditForm : UserEditFormBase
{
}
