using System.Net.Http.Json;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using SyraLix.Infrastructure.Persistence;

namespace SyraLix.Tests;

/// <summary>
/// The server as the program starts it, on a fresh PostgreSQL database of its own.
/// </summary>
public sealed class SyraLixHost : WebApplicationFactory<Program>
{
    public const string AdminEmail = "admin@syralix.local";
    public const string AdminPassword = "Admin123!";

    private static int _databases;
    private readonly string _database = $"syralix_tests_{Environment.ProcessId}_{Interlocked.Increment(ref _databases)}";

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        var connectionString = $"Host=localhost;Database={_database};Username=syralix;Password=syralix";
        builder.UseSetting("ConnectionStrings:SyraLix", connectionString);
        builder.UseSetting("Admin:Email", AdminEmail);
        builder.UseSetting("Admin:Password", AdminPassword);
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
}
