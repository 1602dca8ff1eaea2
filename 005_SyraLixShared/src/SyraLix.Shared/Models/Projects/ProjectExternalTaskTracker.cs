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
		Jira
	}
}
