using System.ComponentModel;

namespace SyraLix.Shared.Models.WorkItems
{
	/// <summary>
	/// Тип рабочего элемента
	/// </summary>
	public enum WorkItemType
	{
		/// <summary>
		/// Ошибка
		/// </summary>
		[Description("Ошибка")]
        Bug,
		
		/// <summary>
		/// Эпик
		/// </summary>
		[Description("Эпик")]
        Epic,
		
		/// <summary>
		/// Функция
		/// </summary>
		[Description("Функция")]
        Feature,
		
		/// <summary>
		/// Требование
		/// </summary>
		[Description("Требование")]
        Requirement,
		
		/// <summary>
		/// Задача
		/// </summary>
		[Description("Задача")]
        Task,

		/// <summary>
		/// Запрос на изменение
		/// </summary>
		[Description("Запрос на изменение")]
		ChangeRequest,

		/// <summary>
		/// Пользовательская история
		/// </summary>
		[Description("Требование")]
		UserStory = Requirement
	}
}
