/*
 * Fetches tasks matching a search string from an Azure DevOps or Jira server at a given URL, using
 * the supplied username and password.
 */
using SyraLix.Shared.Models.TimeSheets;

namespace SyraLix.Application.Common.Interfaces;

public interface IExternalTaskTrackerProvider
{
	Task<List<ExternalTaskModel>> GetTasksFromAzureDevops(
		string url,
		string username,
		string password,
		string searchString,
		CancellationToken cancellationToken);

	Task<List<ExternalTaskModel>> GetTasksFromJira(
		string url,
		string username,
		string password,
		string searchString,
		CancellationToken cancellationToken);
}
