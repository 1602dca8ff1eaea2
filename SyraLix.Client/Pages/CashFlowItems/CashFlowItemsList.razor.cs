using Microsoft.AspNetCore.Authorization;
using SyraLix.Shared.Models.CashFlowItems;
using Radzen.Blazor;
using System.Linq.Expressions;
using SyraLix.Client.Pages.Components;
using SyraLix.Shared.Models.CashFlowActivities;
using SyraLix.Shared.Models.Projects;
using SyraLix.Shared.Models.SubProjects;
using SyraLix.Shared.Models.Organizations;

namespace SyraLix.Client.Pages.CashFlowItems
{
    [Authorize(Policy = "CanViewCashFlow")]
    public partial class CashFlowItemsList : CashFlowItemsListBase
    {
    }
}
