/*
 * Drives admin scenarios end to end over HTTP against the shared host. It covers creating,
 * editing, locking and unlocking users, refusals for a user without roles, organization create,
 * update and delete, and main-page links read without signing in. Two nested subclasses put the
 * client's own organization list page and user service onto the test HttpClient, so their
 * filter-building code runs against the real server.
 */
using System.Net;
using System.Net.Http.Json;
using SyraLix.Client.Pages.Organizations;
using SyraLix.Client.Services.Notifications;
using SyraLix.Services.Shared.Users;
using SyraLix.Shared.Models.MainScreenLink;
using SyraLix.Shared.Models.Organizations;
using SyraLix.Shared.Models.Users;

namespace SyraLix.Tests;

/// <summary>
/// Ссылки главной страницы, пользователи, организации и запрет входа заблокированному пользователю.
/// </summary>
[Collection(nameof(SyraLixHost))]
public class AdminTests(SyraLixHost host)
{
    [Fact]
    public async Task Users_CreateWithRolesEditLockAndUnlock_AndALockedUserCannotSignIn()
    {
        var client = await host.SignedInClientAsync();
        var roles = await client.OData<RoleModel>("RolesOdata");
        // Users/Create and Users/Update take role ids while UserModel reports role names, so ids
        // are looked up by name from the roles set.
        string RoleId(string name) => roles.Single(r => r.Name == name).Id;

        // A one-character password is refused with the password-length message.
        Assert.Contains("Passwords must be at least 6 characters.", await client.PostAsJsonAsync("Users/Create",
            new { userName = "weak@example.org", password = "1", roles = Array.Empty<string>() }).Refused());
        var user = await client.Post<UserModel>("Users/Create", new
        {
            userName = "worker@example.org", password = "Worker123!", lastName = "Рабочий", roles = new[] { RoleId("TimeSheetUser") }
        });
        // RoleNames is a single string; with one role it is just that role's name.
        Assert.Equal("TimeSheetUser", user.RoleNames);

        var edited = await client.Post<UserModel>("Users/Update", new
        {
            id = user.Id, lastName = "Рабочий", firstName = "Пётр", position = "Инженер", roles = new[] { RoleId("TimeSheetApprover"), RoleId("HR") }
        });
        // UserName survives the update even though the request does not send it.
        Assert.Equal(("worker@example.org", "Инженер"), (edited.UserName, edited.Position));
        // With several roles, RoleNames is comma-separated. The order is not relied on, so the
        // names are split and sorted before comparing.
        Assert.Equal(["HR", "TimeSheetApprover"], edited.RoleNames!.Split(',').Order());

        Assert.True(await client.Put<bool>("Users/Lock", new { id = user.Id }));
        // A fresh client with no sign-in tries the locked user's credentials and gets the
        // blocked-user message.
        var locked = await host.CreateClient().PostAsJsonAsync("api/Account/Login", new { email = "worker@example.org", password = "Worker123!" }).Refused();
        Assert.Equal("Пользователь заблокирован.", locked);

        Assert.True(await client.Put<bool>("Users/Unlock", new { id = user.Id }));
        // Signing in again after unlocking is the final step of the check.
        await host.SignedInClientAsync("worker@example.org", "Worker123!");
    }

    [Fact]
    public async Task UserManagement_IsForUserManagersOnly()
    {
        var client = await host.SignedInClientAsync();
        await client.Post<UserModel>("Users/Create", new { userName = "plain@example.org", password = "Plain123!", roles = Array.Empty<string>() });
        var plain = await host.SignedInClientAsync("plain@example.org", "Plain123!");

        // A signed-in user with no roles gets 403 rather than 401: they are authenticated but fall
        // outside the policy.
        Assert.Equal(HttpStatusCode.Forbidden, (await plain.PostAsJsonAsync("Users/Create", new { userName = "x@example.org" })).StatusCode);
        Assert.Equal(HttpStatusCode.Forbidden, (await plain.PostAsJsonAsync("MainScreenLinks/Create", new { title = "x" })).StatusCode);
    }

    [Fact]
    public async Task Organizations_CreateUpdateDelete()
    {
        var client = await host.SignedInClientAsync();

        var organization = await client.Post<OrganizationModel>("Organizations/Create", new { name = "ООО Ромашка", description = "клиент" });
        await client.Post<OrganizationModel>("Organizations/Update", new { id = organization.Id, name = "ООО Ромашка и К", description = "клиент" });
        // $filter on Id fetches only this row from the OData set.
        Assert.Equal("ООО Ромашка и К", (await client.OData<OrganizationModel>($"OrganizationsOdata?$filter=Id eq {organization.Id}")).Single().Name);

        Assert.Equal(organization.Id, await client.Delete($"Organizations/Delete/{organization.Id}"));
        Assert.Empty(await client.OData<OrganizationModel>($"OrganizationsOdata?$filter=Id eq {organization.Id}"));
        // A second delete of the same id returns 404.
        Assert.Equal(HttpStatusCode.NotFound, (await client.DeleteAsync($"Organizations/Delete/{organization.Id}")).StatusCode);
    }

    [Fact]
    public async Task OrganizationsList_SendsTheGridFilterEscaped_AndKeepsTheHiddenFilterOverEveryBranch()
    {
        var client = await host.SignedInClientAsync();
        await client.Post<OrganizationModel>("Organizations/Create", new { name = "Иванов & Ко", description = "d" });
        await client.Post<OrganizationModel>("Organizations/Create", new { name = "Петров + Ко", description = "d" });
        var list = new OrganizationsListPage(client);

        // The names contain & and +, which would split the query string or turn into spaces if the
        // grid filter were not escaped.
        await list.Load("contains(Name, '& Ко') or contains(Name, '+ Ко')");
        Assert.Equal(["Иванов & Ко", "Петров + Ко"], list.Names);

        list.HiddenFilter = "startswith(Name, 'Петров')";
        // Both names match the grid filter, but only the row that also matches the hidden filter
        // comes back.
        await list.Load("Name eq 'Иванов & Ко' or Name eq 'Петров + Ко'");
        Assert.Equal(["Петров + Ко"], list.Names);
    }

    /// <summary>
    /// Список организаций клиента с его HttpClient.
    /// </summary>
    private sealed class OrganizationsListPage : OrganizationsListBase
    {
        /// <summary>
        /// Sets the base class's HttpClient and notification service directly, standing in for what
        /// the page would otherwise receive when it runs.
        /// </summary>
        public OrganizationsListPage(HttpClient client)
        {
            _httpClient = client;
            NotificationService = new RadzenNotificationService(new Radzen.NotificationService());
        }

        /// <summary>
        /// Write-only bridge to DefaultFilter, the filter the page adds on top of the grid's own.
        /// </summary>
        public string HiddenFilter { set => DefaultFilter = value; }

        public IEnumerable<string> Names => Objects?.Select(o => o.Name) ?? [];

        /// <summary>
        /// Loads the first 20 rows through the page's own LoadData with the given grid filter.
        /// </summary>
        public Task Load(string filter) => LoadData(new Radzen.LoadDataArgs { Skip = 0, Top = 20, Filter = filter });
    }

    [Fact]
    public async Task UsersShortList_AppliesTheDefaultFilter()
    {
        var client = await host.SignedInClientAsync();
        await client.Post<UserModel>("Users/Create", new { userName = "short@example.org", password = "Short123!", lastName = "Коротков", roles = Array.Empty<string>() });

        // Only the user created here matches the filter, so exactly one last name comes back.
        var users = await new Users(client).GetItemsShortAsync("LastName eq 'Коротков'");
        Assert.Equal(["Коротков"], users.EntityResult.Data.Select(u => u.LastName));
    }

    /// <summary>
    /// Subclass that lets the test construct UserService with its own client.
    /// </summary>
    private sealed class Users(HttpClient client) : UserService(client);

    [Fact]
    public async Task MainScreenLinks_AdminCreatesEditsAndDeletes_AndEveryoneReadsThemInOrder()
    {
        var client = await host.SignedInClientAsync();
        // A link with an empty title is refused with a non-empty message.
        Assert.NotEmpty(await client.PostAsJsonAsync("MainScreenLinks/Create", new { title = "", linkUrl = "https://x", imageContent = "i" }).Refused());

        // The links are created out of order, with order 2 before order 1, so the sorted read
        // below proves $orderby on Order.
        var second = await client.Post<MainScreenLinkModel>("MainScreenLinks/Create", new { title = "Почта", linkUrl = "https://mail.example.org", imageContent = "data:,", order = 2 });
        var first = await client.Post<MainScreenLinkModel>("MainScreenLinks/Create", new { title = "Вики", linkUrl = "https://wiki.example.org", imageContent = "data:,", order = 1 });
        await client.Post<MainScreenLinkModel>("MainScreenLinks/Update", new { id = second.Id, title = "Почта 2", linkUrl = "https://mail.example.org", imageContent = "data:,", order = 2 });

        // Created without signing in but with the api/ base address, so it reaches
        // MainScreenLinksOdata only through AllowAnonymous.
        var anonymous = host.CreateClient(new() { BaseAddress = new Uri("http://localhost/api/") });
        var links = await anonymous.OData<MainScreenLinkModel>("MainScreenLinksOdata?$orderby=Order asc");
        Assert.Equal(["Вики", "Почта 2"], links.Select(l => l.Title));

        await client.Delete($"MainScreenLinks/Delete/{first.Id}");
        // After the delete, only the edited link remains in the set.
        Assert.Equal(["Почта 2"], (await anonymous.OData<MainScreenLinkModel>("MainScreenLinksOdata")).Select(l => l.Title));
    }
}
