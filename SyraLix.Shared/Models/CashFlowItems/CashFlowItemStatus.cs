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
        Cancelled,

		/// <summary>
		/// В плане (так его называет список записей)
		/// </summary>
		[Description("План")]
		InPlan = Plan,

		/// <summary>
		/// Исполнен (так его называет корректировка остатка)
		/// </summary>
		[Description("Исполнен")]
		Actual = Done,

		/// <summary>
		/// Готово к оплате
		/// </summary>
		[Description("Готово к оплате")]
		ReadyForPayment = 4,

		/// <summary>
		/// В оплате
		/// </summary>
		[Description("В оплате")]
		InPayment = 5
	}
}
