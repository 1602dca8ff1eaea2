using System.ComponentModel;

namespace SyraLix.Shared.Models.WorkItems
{
	/// <summary>
	/// Статус рабочего элемента
	/// </summary>
	public enum WorkItemStatus
	{
		/// <summary>
		/// Предложено
		/// </summary>
		[Description("Предложено")]
		Proposed,

		/// <summary>
		/// В работе
		/// </summary>
		[Description("В работе")]
		Active,
		
		/// <summary>
		/// Разрешено
		/// </summary>
		[Description("Разрешено")]
		Resolved,

		/// <summary>
		/// Закрыто
		/// </summary>
		[Description("Закрыто")]
		Closed
	}
}
