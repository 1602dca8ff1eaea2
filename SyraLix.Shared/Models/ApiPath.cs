/*
 * Route constants built as ControllerName plus an action segment, so clients and tests share one
 * source for URLs. For example, CashFlowItem.Adjust is "CashFlowItems/Adjust".
 */
namespace SyraLix.Shared.Models;

/// <summary>
/// Маршруты API относительно адреса api/: "Контроллер/Действие", OData — "odata/Набор".
/// </summary>
public static class ApiPath
{
    /// <summary>
    /// Prefix for OData set URLs, such as odata/CashFlowItemsOdata.
    /// </summary>
    public const string ODataPath = "odata";

    public static class BusinessCalendar
    {
        public const string ControllerName = "BusinessCalendarItems";
        public const string GenerateDataForYear = ControllerName + "/GenerateDataForYear";
        public const string GetItemsForScheduler = ControllerName + "/GetItemsForScheduler";
    }

    public static class CashFlowActivity
    {
        public const string ControllerName = "CashFlowActivities";
        /// <summary>
        /// Matches the controller class CashFlowActivitiesOdataController with its Controller
        /// suffix dropped.
        /// </summary>
        public const string ControllerODataName = "CashFlowActivitiesOdata";
        public const string Create = ControllerName + "/Create";
        public const string Update = ControllerName + "/Update";
        /// <summary>
        /// Holds only the action segment, without the controller prefix that Create and Update
        /// carry.
        /// </summary>
        public const string Delete = "Delete";
    }

    public static class CashFlowItem
    {
        public const string ControllerName = "CashFlowItems";
        public const string ControllerODataName = "CashFlowItemsOdata";
        public const string Create = ControllerName + "/Create";
        public const string Update = ControllerName + "/Update";
        public const string Delete = "Delete";
        /// <summary>
        /// Both cash-flow items and the business calendar expose an action with this same segment
        /// name.
        /// </summary>
        public const string GetItemsForScheduler = ControllerName + "/GetItemsForScheduler";
        public const string Adjust = ControllerName + "/Adjust";
        public const string GetProfitAndLossStatement = ControllerName + "/GetProfitAndLossStatement";
        public const string GetProfitAndLossStatementActivities = ControllerName + "/GetProfitAndLossStatementActivities";
        public const string GetProfitAndLossStatementProjects = ControllerName + "/GetProfitAndLossStatementProjects";
        public const string GetProfitAndLossStatementItems = ControllerName + "/GetProfitAndLossStatementItems";
    }
}
