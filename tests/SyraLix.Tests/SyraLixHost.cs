using System.Net.Http.Json;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using SyraLix.Infrastructure.Persistence;

namespace SyraLix.Tests;

/// <summary>
/// All test classes share one host: the program keeps process-wide state (the data-protection provider of the password converter).
/// </summary>
[CollectionDefinition(nameof(SyraLixHost))]
public sealed class SyraLixHostCollection : ICollectionFixture<SyraLixHost>;

/// <summary>
/// The server as the program starts it, on a fresh PostgreSQL database of its own.
/// </summary>
public sealed class SyraLixHost : WebApplicationFactory<Program>
{
    public const string AdminEmail = "admin@syralix.local";
    public const string AdminPassword = "Admin123!";

    private static int _databases;

    /// <summary>
    /// The SMTP server the host's Smtp settings point at.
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
        builder.UseSetting("Smtp:Port", Smtp.Port.ToString());
        AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
        using var context = new ApplicationDbContext(new DbContextOptionsBuilder<ApplicationDbContext>().UseNpgsql(connectionString).Options);
        context.Database.EnsureDeleted();
    }

    public async Task<HttpClient> SignedInClientAsync(string email = AdminEmail, string password = AdminPassword)
    {
        var client = CreateClient(new WebApplicationFactoryClientOptions { BaseAddress = new Uri("http://localhost/api/") });
        var response = await client.PostAsJsonAsync("Account/Login", new { email, password });
        response.EnsureSuccessStatusCode();
        return client;
    }

    public T Service<T>(IServiceScope scope) where T : notnull => scope.ServiceProvider.GetRequiredService<T>();

    /// <summary>
    /// Runs an action on the host's database context.
    /// </summary>
    public async Task<T> Db<T>(Func<ApplicationDbContext, Task<T>> action)
    {
        using var scope = Services.CreateScope();
        return await action(Service<ApplicationDbContext>(scope));
    }
}

public static class ApiClientExtensions
{
    public static async Task<T> Post<T>(this HttpClient client, string route, object body)
    {
        var response = await client.PostAsJsonAsync(route, body);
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
    /// The ProblemDetails detail of a refused call, which the client shows.
    /// </summary>
    public static async Task<string> Refused(this Task<HttpResponseMessage> call, System.Net.HttpStatusCode status = System.Net.HttpStatusCode.BadRequest)
    {
        var response = await call;
        Assert.Equal(status, response.StatusCode);
        return (await response.Content.ReadFromJsonAsync<SyraLix.Shared.Models.ProblemDetail>())!.Detail!;
    }

    public static async Task<List<T>> OData<T>(this HttpClient client, string query)
        => (await client.GetFromJsonAsync<SyraLix.Shared.Models.ODataResponceModel<T>>("odata/" + query))!.Data.ToList();
}
