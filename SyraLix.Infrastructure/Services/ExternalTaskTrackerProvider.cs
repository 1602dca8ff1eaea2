/*
 * Fetches a single work item from Jira or Azure DevOps, using the search string as its id, and
 * returns it wrapped in a list of ExternalTaskModel. Each method points its own HttpClient at the
 * caller's url and sends a GET request with a Basic authorization header built from the username
 * and password. It then maps the JSON reply into the shared model. A non-success status, or an
 * exception thrown while sending or reading, yields an empty list, and only exceptions are logged.
 */
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.AzureDevops;
using SyraLix.Shared.Models.Jira;
using SyraLix.Shared.Models.TimeSheets;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace SyraLix.Infrastructure.Services;

public sealed class ExternalTaskTrackerProvider(
    HttpClient jiraHttpClient,
    HttpClient azureDevopsHttpClient,
    ILogger<ExternalTaskTrackerProvider> logger) : IExternalTaskTrackerProvider
{
    private readonly HttpClient _jiraHttpClient = jiraHttpClient;
    private readonly HttpClient _azureDevopsHttpClient = azureDevopsHttpClient;
    private readonly ILogger<ExternalTaskTrackerProvider> _logger = logger;

    /// <summary>
    /// Returns at most one task, and an empty list when Jira rejects the request or the call fails.
    /// </summary>
    public async Task<List<ExternalTaskModel>> GetTasksFromJira(string? url, string? username, string? password,
        string? searchString,
        CancellationToken cancellationToken)
    {
        var result = new List<ExternalTaskModel>();
        _jiraHttpClient.BaseAddress = new Uri(url!);
        // Basic credentials are the base64 of "username:password" in ASCII; a null part
        // concatenates as empty, so user "a" with a null password encodes "a:".
        var combinedCredentials = username + ":" + password;
        var credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(combinedCredentials));
        using HttpRequestMessage requestMessage = new(HttpMethod.Get, "issue/" + searchString);
        requestMessage.Headers.Authorization =
            new AuthenticationHeaderValue("Basic", credentials);
        try
        {
            var response = await _jiraHttpClient.SendAsync(requestMessage, cancellationToken).ConfigureAwait(false);
            // Non-success statuses return the empty list without logging anything.
            if (!response.IsSuccessStatusCode)
            {
                return result;
            }

            var jiraTaskModel = await response.Content.ReadFromJsonAsync<JiraTaskModel>(cancellationToken).ConfigureAwait(false);
            // The browse link is derived from the API url, so "base/rest/api/latest/" with id
            // "ABC-1" gives "base/browse/ABC-1".
            result.Add(new ExternalTaskModel
            {
                TaskId = jiraTaskModel!.TaskId,
                TaskTitle = jiraTaskModel.Fields.Title,
                TaskLink = url!.Replace("rest/api/latest", "browse") + jiraTaskModel.TaskId
            });
        }
        catch (Exception error)
        {
            _logger.LogError("Error in {method}: {error}", nameof(GetTasksFromJira), error);
            return result;
        }

        return result;
    }

    /// <summary>
    /// Mirrors the Jira lookup against the work item endpoint, with the same empty-list outcomes.
    /// </summary>
    public async Task<List<ExternalTaskModel>> GetTasksFromAzureDevops(string? url, string? username, string? password,
        string? searchString,
        CancellationToken cancellationToken)
    {
        var result = new List<ExternalTaskModel>();
        _azureDevopsHttpClient.BaseAddress = new Uri(url!);
        var combinedCredentials = username + ":" + password;
        var credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(combinedCredentials));
        using HttpRequestMessage requestMessage = new(HttpMethod.Get, "wit/workitems/" + searchString);
        requestMessage.Headers.Authorization =
            new AuthenticationHeaderValue("Basic", credentials);
        try
        {
            var response = await _azureDevopsHttpClient.SendAsync(requestMessage, cancellationToken).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                return result;
            }

            var azureDevopsTaskModel = await response.Content.ReadFromJsonAsync<AzureDevopsTaskModel>(cancellationToken).ConfigureAwait(false);
            // The numeric work item id is turned into a string, and the link is taken from the
            // HTML link in the response rather than built from the url.
            result.Add(new ExternalTaskModel
            {
                TaskId = azureDevopsTaskModel!.TaskId.ToString(),
                TaskTitle = azureDevopsTaskModel.Fields.Title,
                TaskLink = azureDevopsTaskModel.Links.HtmlLinks.Link
            });
        }
        catch (Exception error)
        {
            _logger.LogError("Error in {method}: {error}", nameof(GetTasksFromAzureDevops), error);
            return result;
        }

        return result;
    }
}
