using System.Security.Claims;
using SyraLix.Services.Shared.Users;
using Microsoft.AspNetCore.Components.Authorization;

namespace SyraLix.Client.Services.Users;

/// <summary>
/// Reads the current user from the authentication state and sends API calls through the base
/// UserService.
/// </summary>
internal sealed class UserWasmService : UserService, IUserWasmService
{
    readonly AuthenticationStateProvider _currentAuthenticationStateProvider;

    /// <summary>
    /// .ctor
    /// </summary>
    public UserWasmService(HttpClient httpClient,
                            AuthenticationStateProvider currentAuthenticationStateProvider) : base(httpClient) =>
        _currentAuthenticationStateProvider = currentAuthenticationStateProvider;

    /// <summary>
    /// Получить ид текущего пользователя
    /// </summary>
    /// <returns>Ид текущего пользователя</returns>
    public async Task<string?> CurrentUserIdAsync()
    {
        AuthenticationState authState = await _currentAuthenticationStateProvider
            .GetAuthenticationStateAsync()
            .ConfigureAwait(false);

        IEnumerable<Claim>? claims =
            (authState.User.Identity as ClaimsIdentity)?.Claims;

        // Takes the first NameIdentifier claim. An anonymous identity has no claims, so the result
        // is null.
        return claims?.Where(c => c.Type == ClaimTypes.NameIdentifier)
            .FirstOrDefault()?.Value;
    }

    /// <summary>
    /// Состоит ли текущий пользователь в роли
    /// </summary>
    /// <param name="roleName">Имя роли</param>
    /// <returns>Состоит ли текущий пользователь в роли</returns>
    public async Task<bool> IsInRoleAsync(string roleName)
    {
        AuthenticationState authState = await _currentAuthenticationStateProvider
            .GetAuthenticationStateAsync()
            .ConfigureAwait(false);
        // Checks claims of the identity's role claim type. For a ClaimsIdentity built without one,
        // that is ClaimTypes.Role, as the provider uses.
        return authState.User.IsInRole(roleName);
    }

    /// <summary>
    /// Получить фио текущего пользователя
    /// </summary>
    /// <returns>Фио текущего пользователя</returns>
    public async Task<string?> CurrentUserNameAsync()
    {
        AuthenticationState authState = await _currentAuthenticationStateProvider
            .GetAuthenticationStateAsync()
            .ConfigureAwait(false);

        // Returns the Name claim. With ServerAuthenticationStateProvider this holds the email, and
        // it is null when anonymous.
        return (authState.User.Identity as ClaimsIdentity)?.Name;
    }
}
