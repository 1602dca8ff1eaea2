/*
 * Checks sign-in against the shared test host. The seeded admin sees their own user info with the
 * admin role, and after logout the same client gets 401. A wrong password is refused with a fixed
 * message.
 */
using System.Net;
using System.Net.Http.Json;
using SyraLix.Shared;
using SyraLix.Shared.Models;

namespace SyraLix.Tests;

[Collection(nameof(SyraLixHost))]
public class AccountTests(SyraLixHost host)
{
    [Fact]
    public async Task SeededAdmin_LogsIn_AndUserInfoListsTheAdminRole_ThenLogsOut()
    {
        var client = await host.SignedInClientAsync();

        var info = await client.GetFromJsonAsync<UserInfo>("Account/UserInfo");
        Assert.Equal(SyraLixHost.AdminEmail, info!.Email);
        Assert.Contains(UserConstants.RoleNameAdmin, info.Roles);

        (await client.PostAsync("Account/Logout", null)).EnsureSuccessStatusCode();
        // The same client is refused after logout, so its sign-in no longer holds.
        Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("Account/UserInfo")).StatusCode);
    }

    [Fact]
    public async Task WrongPassword_IsRefusedWithAMessage()
    {
        var client = host.CreateClient();

        // Unlike the signed-in client, this plain client needs the api/ prefix in the path.
        var response = await client.PostAsJsonAsync("api/Account/Login", new { email = SyraLixHost.AdminEmail, password = "wrong" });

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        var problem = await response.Content.ReadFromJsonAsync<ProblemDetail>();
        Assert.Equal("Неверный e-mail или пароль.", problem!.Detail);
    }
}
