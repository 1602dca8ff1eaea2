using SyraLix.Shared.Models.Notices;
using Microsoft.AspNetCore.Authorization;

namespace SyraLix.Client.Pages.Notices;

[Authorize]
public partial class NoticesList : NoticesListBase
{

}
