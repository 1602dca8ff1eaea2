/*
 * Configures a generic list-and-edit page for cash flow activities: the OData and plain routes it
 * queries, the fields it selects, its default sort and title, and how an edited model is copied
 * into create and update commands.
 */
using SyraLix.Shared.Models.CashFlowActivities;

namespace SyraLix.Client.Pages.CashFlowActivities;
public class CashFlowActivitiesListBase : BaseListCrudPage<CashFlowActivityModel, CashFlowActivityCreateCommand, CashFlowActivityUpdateCommand>
{
    protected override string ObjectODataControllerRoute => "CashFlowActivitiesOdata";

    protected override string SelectFieldsExpression => "Id,Name,Description,IsIncome,IsAdjustment";

    /// <summary>
    /// Income activities (IsIncome true) come first, then rows are ordered by name.
    /// </summary>
    protected override string DefaultOrderbyExpression => "IsIncome desc,Name asc";

    protected override string ObjectTitle => "Статья ДДС";

    protected override string ObjectControllerRoute => "CashFlowActivities";

    /// <summary>
    /// Only Name, Description and IsIncome are copied, so the new record gets no Id or IsAdjustment
    /// value from the form.
    /// </summary>
    protected override CashFlowActivityCreateCommand PrepareCreateModel(CashFlowActivityModel model)
    {
        return new()
        {
            Name = model.Name,
            Description = model.Description,
            IsIncome = model.IsIncome
        };
    }

    protected override CashFlowActivityUpdateCommand PrepareUpdateModel(CashFlowActivityModel model)
    {
        return new()
        {
            Id = model.Id,
            Name = model.Name,
            Description = model.Description,
            IsIncome = model.IsIncome,
        };
    }

    /// <summary>
    /// Rows flagged IsAdjustment return false, which marks them as not editable and not deletable.
    /// </summary>
    protected bool CanUpdateAndDelete(CashFlowActivityModel model)
    {
        return !model.IsAdjustment;
    }
}
