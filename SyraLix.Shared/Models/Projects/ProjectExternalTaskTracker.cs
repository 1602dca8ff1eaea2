using System.ComponentModel;

namespace SyraLix.Shared.Models.Projects
{
	/// <summary>
	/// Внешний таск трекер
	/// </summary>
	public enum ProjectExternalTaskTracker
	{
		/// <summary>
		/// Azure Devops
		/// </summary>
		[Description("Azure Devops")]
		AzureDevops = 1,
		
		/// <summary>
		/// Jira
		/// </summary>
		[Description("Jira")]
		Jira,

		/// <summary>
		/// Azure Devops (так его называет запрос задачи из трекера)
		/// </summary>
		[Description("Azure Devops")]
		VstsAzureDevops = AzureDevops
	}
}
