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
		Closed,

		/// <summary>
		/// Новый (колонка доски)
		/// </summary>
		[Description("Предложено")]
		New = Proposed,

		/// <summary>
		/// В работе (колонка доски)
		/// </summary>
		[Description("В работе")]
		InProcess = Active,

		/// <summary>
		/// На проверке (колонка доски)
		/// </summary>
		[Description("Разрешено")]
		InValidation = Resolved
	}
}
