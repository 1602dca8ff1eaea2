/*
 * Configures a CRUD grid of cash-flow items on top of BaseListCrudPage. It supplies the OData
 * route, the selected fields, the ordering and the mappings from a row to create and update
 * commands. It builds DefaultFilter from an optional calendar date plus quick filters for today,
 * overdue and income or outcome, then reloads Grid. Choosing a project clears the sub-project and
 * refilters the sub-project dropdown by that project id. When opened from the calendar, the page
 * filters to that date, and new items default to it.
 */
#region

using Microsoft.AspNetCore.Components;
using Radzen;
using SyraLix.Client.Pages.Components;
using SyraLix.Client.Services.CashFlowItems;
using SyraLix.Client.Services.Notifications;
using SyraLix.Shared.Extensions;
using SyraLix.Shared.Models.CashFlowItems;
using SyraLix.Shared.Models;
using Radzen.Blazor;
using System.Linq.Expressions;

#endregion

namespace SyraLix.Client.Pages.CashFlowItems
{
    public class CashFlowItemsListBase : BaseListCrudPage<CashFlowItemModel, CashFlowItemCreateCommand, CashFlowItemUpdateCommand>
    {
        /// <summary>
        /// Set when the calendar opens this page as a dialog. It limits the list to that date and
        /// becomes the default date for new items and adjustments.
        /// </summary>
        [Parameter]
        public DateTime? OpenedFromCalendarForDate { get; set; }

        [Inject]
        protected DialogService DialogService { get; set; }

        protected override string ObjectODataControllerRoute => "CashFlowItemsOdata";

        protected override string SelectFieldsExpression => "Id,Name,Amount,PaymentDate,Priority,Status,OrganizationId,OrganizationName,ProjectId,ProjectName,SubProjectId,SubProjectName,CashFlowActivityId,ActivityName,ActivityIsIncome";

        protected override string DefaultOrderbyExpression => "PaymentDate";

        protected override string ObjectTitle => $"Запись ДДС";
        protected override string ObjectControllerRoute => "CashFlowItems";

        protected DictionaryDropDownDataGrid ProjectsGrid { get; set; }
        protected DictionaryDropDownDataGrid SubProjectsGrid { get; set; }

        /// <summary>
        /// Built from the CashFlowItemStatus descriptions, with each enum key as Id and its
        /// description as Name.
        /// </summary>
        protected readonly List<EnumItemModel> Statuses =
                        Extensions.AppEnumExtensions.GetDictionaryWithAttributeDescription<CashFlowItemStatus>()
                        .Select(kv => new EnumItemModel()
                        {
                            Id = kv.Key,
                            Name = kv.Value,
                        })
                        .ToList();

        protected int? SelectedFilterStatus { get; set; }

        protected string SubProjectDefaultFilter { get; set; }

        protected bool ShowOnlyTodayPayments { get; set; }
        protected bool ShowOnlyOverduePayments { get; set; }

        /// <summary>
        /// Holds the selected income and outcome options. A filter is added only when exactly one
        /// is chosen, so selecting both or none shows every item.
        /// </summary>
        protected IEnumerable<int> ShowIncomesOutcomes { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // The base initialization runs first, then the calendar date filter is set.
            await base.OnInitializedAsync();

            SetDefaultFilter();
        }

        protected bool CanUpdateAndDeleteCashFlowItem(CashFlowItemModel model)
        {
            return true;
        }

        /// <summary>
        /// New rows start in the InPlan status with priority 1 and the calendar date, or the
        /// current time when there is none. Reloading with project id 0 clears ProjectId and
        /// filters sub-projects by ProjectId eq 0.
        /// </summary>
        protected override async Task InitObjectToInsert()
        {
            ObjectToInsert = new CashFlowItemModel
            {
                PaymentDate = OpenedFromCalendarForDate ?? DateTime.Now,
                Priority = 1,
                Status = (int)CashFlowItemStatus.InPlan
            };

            await ReloadSubProjects(0, ObjectToInsert);
        }

        protected override async Task EditRowStart(CashFlowItemModel model)
        {
            // A row with no project reloads with id 0, the same as a new row.
            await ReloadSubProjects(model.ProjectId.GetValueOrDefault(), model);
        }

        protected override CashFlowItemUpdateCommand PrepareUpdateModel(CashFlowItemModel model)
        {
            return new CashFlowItemUpdateCommand
            {
                Id = model.Id,
                Name = model.Name,
                Amount = model.Amount,
                PaymentDate = model.PaymentDate,
                Priority = model.Priority,
                Status = model.Status,
                OrganizationId = model.OrganizationId,
                ProjectId = model.ProjectId,
                SubProjectId = model.SubProjectId,
                CashFlowActivityId = model.CashFlowActivityId
            };
        }

        /// <summary>
        /// Matches the update mapping except for Id, which the create command does not carry.
        /// </summary>
        protected override CashFlowItemCreateCommand PrepareCreateModel(CashFlowItemModel model)
        {
            return new CashFlowItemCreateCommand
            {
                Name = model.Name,
                Amount = model.Amount,
                PaymentDate = model.PaymentDate,
                Priority = model.Priority,
                Status = model.Status,
                OrganizationId = model.OrganizationId,
                ProjectId = model.ProjectId,
                SubProjectId = model.SubProjectId,
                CashFlowActivityId = model.CashFlowActivityId
            };
        }

        /// <summary>
        /// Any status value outside the four cases keeps the Info style.
        /// </summary>
        protected static BadgeStyle GetStatusColumnStyle(int status)
        {
            var style = BadgeStyle.Info;

            switch ((CashFlowItemStatus)status)
            {
                case CashFlowItemStatus.InPlan:
                    style = BadgeStyle.Info;
                    break;
                case CashFlowItemStatus.ReadyForPayment:
                    style = BadgeStyle.Warning;
                    break;
                case CashFlowItemStatus.InPayment:
                    style = BadgeStyle.Success;
                    break;
                case CashFlowItemStatus.Done:
                    style = BadgeStyle.Danger;
                    break;
                default:
                    break;
            }
            return style;
        }

        protected async Task OpenExportToXlsForm()
        {
            await DialogService.OpenAsync<CashFlowItemsDownloadExcelPage>("",
                new Dictionary<string, object> {},
                new DialogOptions { Resizable = true, Draggable = true });
        }

        /// <summary>
        /// The dialog gets the calendar date when there is one, otherwise the current time. The
        /// grid reloads after the dialog closes so that adjusted balances appear.
        /// </summary>
        protected async Task OpenAdjustmentForm()
        {
            await DialogService.OpenAsync<CashFlowItemsAdjustmentPage>("",
                new Dictionary<string, object> { { "AdjustmentDate", OpenedFromCalendarForDate.HasValue ? OpenedFromCalendarForDate.Value : DateTime.Now } },
                new DialogOptions { Resizable = true, Draggable = true });

            await Grid.Reload();
        }

        /// <summary>
        /// The filter is first reset to the calendar date alone, so quick filters are rebuilt each
        /// time rather than piled on the previous string. Each active option is appended with " and
        /// " only when something already precedes it.
        /// </summary>
        protected async Task OnQuickFilterChange()
        {
            SetDefaultFilter();

            if (ShowOnlyTodayPayments)
            {
                // Only the date part is formatted, so this spans from the start of the current day
                // to the start of the next day.
                var startDate = DateTime.Now;
                var endDate = DateTime.Now.AddDays(1);

                var dateFilter = $"{nameof(CashFlowItemModel.PaymentDate)} ge {startDate:yyyy-MM-dd} and {nameof(CashFlowItemModel.PaymentDate)} lt {endDate:yyyy-MM-dd}";
                var divider = string.IsNullOrWhiteSpace(DefaultFilter) ? "" : " and ";
                DefaultFilter = $"{DefaultFilter}{divider} {dateFilter}";
            }
            if (ShowOnlyOverduePayments)
            {
                // Overdue means dated before today and still in InPlan or ReadyForPayment.
                var dateFilter = $"{nameof(CashFlowItemModel.PaymentDate)} lt {DateTime.Now:yyyy-MM-dd} and {nameof(CashFlowItemModel.Status)} in ({(int)CashFlowItemStatus.InPlan},{(int)CashFlowItemStatus.ReadyForPayment})";
                var divider = string.IsNullOrWhiteSpace(DefaultFilter) ? "" : " and ";
                DefaultFilter = $"{DefaultFilter}{divider} {dateFilter}";
            }

            if (ShowIncomesOutcomes != null && ShowIncomesOutcomes.Count() == 1)
            {
                // Convert.ToBoolean maps 0 to false and any other value to true, lowercased to
                // match OData boolean literals.
                var incomeFilter = $"{nameof(CashFlowItemModel.ActivityIsIncome)} eq {Convert.ToBoolean(ShowIncomesOutcomes.FirstOrDefault()).ToString().ToLower()}";
                var divider = string.IsNullOrWhiteSpace(DefaultFilter) ? "" : " and ";
                DefaultFilter = $"{DefaultFilter}{divider} {incomeFilter}";
            }

            await Grid.Reload();
        }

        protected async Task OnProjectChange(object value, CashFlowItemModel model)
        {
            // The old sub-project is cleared because it may belong to the previous project.
            model.SubProjectId = null;
            await ReloadSubProjects(((long?)value ?? 0), model);
        }

        private async Task ReloadSubProjects(long projectId, CashFlowItemModel model)
        {
            // A project id of 0 or below is stored as null.
            if (model != null && model.ProjectId != projectId)
            {
                model.ProjectId = projectId > 0 ? projectId : null;
            }
            // The dropdown grid reference is null until it is rendered. In that case only the
            // model is updated, and the filter string is left unchanged.
            if (SubProjectsGrid != null)
            {
                SubProjectDefaultFilter = $"{nameof(SubProjectShortModel.ProjectId)} eq {projectId}";
                await SubProjectsGrid.ReloadData(SubProjectDefaultFilter);
            }
        }

        protected async Task OnSubProjectChange(object value, CashFlowItemModel model)
        {
            model.SubProjectId = (long?)value;
        }

        private void SetDefaultFilter()
        {
            // Only the date part of the calendar date is compared, using the yyyy-MM-dd format.
            if (OpenedFromCalendarForDate.HasValue)
            {
                DefaultFilter = $"{nameof(CashFlowItemModel.PaymentDate)} eq {OpenedFromCalendarForDate.Value:yyyy-MM-dd}";
            }
            else
            {
                DefaultFilter = string.Empty;
            }
        }
    }
}
