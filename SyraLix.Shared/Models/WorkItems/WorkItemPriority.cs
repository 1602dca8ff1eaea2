using System.ComponentModel;

namespace SyraLix.Shared.Models.WorkItems
{
	/// <summary>
	/// Приоритет рабочего элемента
	/// </summary>
	public enum WorkItemPriority
	{
		/// <summary>
		/// Наивысший
		/// </summary>
		[Description("Наивысший")]
        Highest,

		/// <summary>
		/// Высокий
		/// </summary>
		[Description("Высокий")]
		High,

		/// <summary>
		/// Средний
		/// </summary>
		[Description("Средний")]
        Middle,

		/// <summary>
		/// Низкий
		/// </summary>
		[Description("Низкий")]
        Low,

		/// <summary>
		/// Самый низкий
		/// </summary>
		[Description("Самый низкий")]
        Lowest
	}
}
