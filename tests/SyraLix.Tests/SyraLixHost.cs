/*
 * Starts the real application in memory on a freshly named PostgreSQL database and an in-process
 * SMTP sink. It also gives tests helpers to sign in and to reach the database. ConfigureWebHost
 * overrides the connection string, the admin credentials and the SMTP host and port, then drops
 * any database left under that name so the run starts empty. The collection definition makes test
 * classes marked with it share one host instance. ApiClientExtensions wrap HTTP calls so that a
 * failed status fails the test, with the route, the numeric status and the response body in the
 * message.
 */
using System.Net.Http.Json;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using SyraLix.Infrastructure.Persistence;

namespace SyraLix.Tests;

/// <summary>
/// Один хост на все классы тестов: программа хранит общее для процесса состояние (провайдер защиты данных конвертера пароля).
/// </summary>
[CollectionDefinition(nameof(SyraLixHost))]
public sealed class SyraLixHostCollection : ICollectionFixture<SyraLixHost>;

/// <summary>
/// Сервер в том виде, в каком его запускает программа, на своей новой базе PostgreSQL.
/// </summary>
public sealed class SyraLixHost : WebApplicationFactory<Program>
{
    public const string AdminEmail = "admin@syralix.local";
    public const string AdminPassword = "Admin123!";

    /// <summary>
    /// Shared by all hosts in the process; with the process id it gives each host a distinct
    /// database name, e.g. the second host in a process gets the suffix _&lt;pid&gt;_2.
    /// </summary>
    private static int _databases;

    /// <summary>
    /// SMTP-сервер, на который указывают настройки Smtp хоста.
    /// </summary>
    public SmtpSink Smtp { get; } = new();
    private readonly string _database = $"syralix_tests_{Environment.ProcessId}_{Interlocked.Increment(ref _databases)}";

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        var connectionString = $"Host=localhost;Database={_database};Username=syralix;Password=syralix";
        builder.UseSetting("ConnectionStrings:SyraLix", connectionString);
        builder.UseSetting("Admin:Email", AdminEmail);
        builder.UseSetting("Admin:Password", AdminPassword);
        builder.UseSetting("Smtp:Host", "127.0.0.1");
        // The sink's listener is already started here, because its constructor ran when the Smtp
        // initializer did, so Port is the bound port.
        builder.UseSetting("Smtp:Port", Smtp.Port.ToString());
        // Process-wide switch, set before the context below is created.
        AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
        using var context = new ApplicationDbContext(new DbContextOptionsBuilder<ApplicationDbContext>().UseNpgsql(connectionString).Options);
        // Drops a database left under the same name, so rows from an earlier run with the same
        // process id and counter cannot leak into this one.
        context.Database.EnsureDeleted();
    }

    public async Task<HttpClient> SignedInClientAsync(string email = AdminEmail, string password = AdminPassword)
    {
        // The base ends with a slash, so relative routes such as Account/Login resolve under api/.
        var client = CreateClient(new WebApplicationFactoryClientOptions { BaseAddress = new Uri("http://localhost/api/") });
        var response = await client.PostAsJsonAsync("Account/Login", new { email, password });
        // The factory's client keeps cookies by default, so the returned client stays signed in
        // for later calls.
        response.EnsureSuccessStatusCode();
        return client;
    }

    /// <summary>
    /// Выполняет действие с контекстом базы данных хоста.
    /// </summary>
    public async Task<T> Db<T>(Func<ApplicationDbContext, Task<T>> action)
    {
        // Each call gets its own scope and context, disposed after the action's task completes.
        using var scope = Services.CreateScope();
        return await action(scope.ServiceProvider.GetRequiredService<ApplicationDbContext>());
    }
}

public static class ApiClientExtensions
{
    public static async Task<T> Post<T>(this HttpClient client, string route, object body)
    {
        var response = await client.PostAsJsonAsync(route, body);
        // The body is read into the message only on failure, so it shows why the server refused.
        Assert.True(response.IsSuccessStatusCode, $"{route}: {(int)response.StatusCode} {await response.Content.ReadAsStringAsync()}");
        return (await response.Content.ReadFromJsonAsync<T>())!;
    }

    public static async Task<T> Put<T>(this HttpClient client, string route, object body)
    {
        var response = await client.PutAsJsonAsync(route, body);
        Assert.True(response.IsSuccessStatusCode, $"{route}: {(int)response.StatusCode} {await response.Content.ReadAsStringAsync()}");
        return (await response.Content.ReadFromJsonAsync<T>())!;
    }

    public static async Task<long> Delete(this HttpClient client, string route)
    {
        var response = await client.DeleteAsync(route);
        Assert.True(response.IsSuccessStatusCode, $"{route}: {(int)response.StatusCode} {await response.Content.ReadAsStringAsync()}");
        return await response.Content.ReadFromJsonAsync<long>();
    }

    /// <summary>
    /// Поле detail из ProblemDetails отклоненного запроса, которое показывает клиент.
    /// </summary>
    public static async Task<string> Refused(this Task<HttpResponseMessage> call, System.Net.HttpStatusCode status = System.Net.HttpStatusCode.BadRequest)
    {
        var response = await call;
        Assert.Equal(status, response.StatusCode);
        // The status is checked first, so a wrong status fails plainly instead of at
        // deserialization.
        return (await response.Content.ReadFromJsonAsync<SyraLix.Shared.Models.ProblemDetail>())!.Detail!;
    }

    public static async Task<List<T>> OData<T>(this HttpClient client, string query)
        => (await client.GetFromJsonAsync<SyraLix.Shared.Models.ODataResponceModel<T>>("odata/" + query))!.Data.ToList();
}
