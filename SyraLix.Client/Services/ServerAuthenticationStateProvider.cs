/*
 * Builds the client's authentication state from the server's answer to Account/UserInfo, fetched
 * through the scoped API HttpClient. The load task is cached so every caller shares one request.
 * Refresh starts a new load and pushes it to subscribers.
 */
using System.Net.Http.Json;
using System.Security.Claims;
using Microsoft.AspNetCore.Components.Authorization;
using SyraLix.Shared;

namespace SyraLix.Client.Services;

/// <summary>
/// Текущий пользователь — ответ сервера на Account/UserInfo (cookie того же origin).
/// </summary>
public sealed class ServerAuthenticationStateProvider(HttpClient httpClient) : AuthenticationStateProvider
{
    private Task<AuthenticationState>? _state;

    /// <summary>
    /// The first call starts the request and later calls return the same task, including a faulted
    /// one if the request threw.
    /// </summary>
    public override Task<AuthenticationState> GetAuthenticationStateAsync() => _state ??= LoadAsync();

    /// <summary>
    /// Перечитать пользователя после входа или выхода.
    /// </summary>
    public void Refresh()
    {
        _state = LoadAsync();
        NotifyAuthenticationStateChanged(_state);
    }

    private async Task<AuthenticationState> LoadAsync()
    {
        var response = await httpClient.GetAsync("Account/UserInfo");
        if (!response.IsSuccessStatusCode)
        {
            // An identity without an authentication type is not authenticated, so any non-success
            // status yields an anonymous user.
            return new AuthenticationState(new ClaimsPrincipal(new ClaimsIdentity()));
        }

        var info = (await response.Content.ReadFromJsonAsync<UserInfo>())!;
        var claims = new List<Claim> { new(ClaimTypes.NameIdentifier, info.UserId), new(ClaimTypes.Name, info.Email) };
        claims.AddRange(info.Roles.Select(role => new Claim(ClaimTypes.Role, role)));
        // Passing an authentication type makes IsAuthenticated true, and each role becomes its own
        // Role claim for IsInRole checks.
        return new AuthenticationState(new ClaimsPrincipal(new ClaimsIdentity(claims, "Cookies")));
    }
}
