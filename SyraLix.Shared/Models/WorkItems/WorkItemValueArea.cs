using System.ComponentModel;

namespace SyraLix.Shared.Models.WorkItems
{
	/// <summary>
	/// Область стоимости
	/// </summary>
	public enum WorkItemValueArea
	{
		/// <summary>
		/// Архитектурный
		/// </summary>
		[Description("Архитектурный")]
        Architectural,

		/// <summary>
		/// Бизнес
		/// </summary>
		[Description("Бизнесовый")]
        Business
	}
}
