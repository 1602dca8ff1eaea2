using System.ComponentModel;

namespace SyraLix.Shared.Models.CashFlowItems
{
	/// <summary>
	/// Статус статьи БДР
	/// </summary>
    public enum CashFlowItemStatus
	{
		/// <summary>
		/// Прогноз
		/// </summary>
		[Description("Прогноз")]
        Forecast,

		/// <summary>
		/// План
		/// </summary>
		[Description("План")]
        Plan,

		/// <summary>
		/// Исполнен
		/// </summary>
		[Description("Исполнен")]
        Done,

		/// <summary>
		/// Аннулировано
		/// </summary>
		[Description("Аннулировано")]
        Cancelled
	}
}
