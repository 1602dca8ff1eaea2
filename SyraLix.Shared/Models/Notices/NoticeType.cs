using System.ComponentModel;

namespace SyraLix.Shared.Models.Notices
{
	/// <summary>
	/// Типы уведомлений
	/// </summary>
	public enum NoticeType
	{
		/// <summary>
		/// Таймшит не подтвержден
		/// </summary>
		[Description("Таймшит отклонен")]
		TimeSheetReject = 1,


		/// <summary>
		/// В рабочем элементе изменены поля
		/// </summary>
		[Description("Рабочий элемент изменен")]
		WorkItemUpdate = 101,

		/// <summary>
		/// В рабочий элемент добавлен комментарий
		/// </summary>
		[Description("В рабочий элемент добавлен комментарий")]
		WorkItemAddComment = 102,

		/// <summary>
		/// В рабочий элемент добавлен тег
		/// </summary>
		[Description("В рабочий элемент добавлен тег")]
		WorkItemAddTag = 103,

		/// <summary>
		/// В рабочий элемент изменен исполнитель
		/// </summary>
		[Description("В рабочем элементе изменен исполнитель")]
		WorkItemChangeAssignedUser = 104,
		
		/// <summary>
		/// В рабочий элемент изменен статус
		/// </summary>
		[Description("В рабочем элементе изменен статус")]
		WorkItemChangeStatus = 105,

		/// <summary>
		/// Создана копия рабочего элемента
		/// </summary>
		[Description("Создана копия рабочего элемента")]
		WorkItemCopy = 106,
		
		/// <summary>
		/// В рабочем элементе удален тег
		/// </summary>
		[Description("В рабочем элементе удален тег")]
		WorkItemRemoveTag = 107,


		/// <summary>
		/// Участник добавлен в команду
		/// </summary>
		[Description("Вас добавили в команду проекта")]
        ProjectTeamAddMember = 201,

		/// <summary>
		/// Участник удален из команды проекта
		/// </summary>
		[Description("Вас удалили из команды проекта")]
		ProjectTeamRemoveMember = 202,

		/// <summary>
		/// Таймшит (так его называет уведомление об отклонении)
		/// </summary>
		[Description("Таймшит отклонен")]
		TimeSheet = TimeSheetReject
	}
}
