/*
 * Composition root for the server. It registers application and infrastructure services,
 * PostgreSQL-backed EF, Identity with cookie auth, authorization policies, an in-memory message
 * bus, exception handling, and controllers with OData. After building, it hands the
 * data-protection provider to the project converter and seeds the database. It then sets up the
 * middleware and serves the client, with index.html as the fallback.
 */
using MassTransit;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.OData;
using Microsoft.EntityFrameworkCore;
using SyraLix.Application;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Domain.Core.Entities;
using SyraLix.Infrastructure;
using SyraLix.Infrastructure.Persistence;
using SyraLix.Infrastructure.Persistence.Converters;
using SyraLix.Infrastructure.Services;
using SyraLix.Server.Infrastructure;
using SyraLix.Shared.Constants;

// Код хранит локальные значения DateTime (Kind не указан): старое сопоставление timestamp в Npgsql сохраняет их как есть.
AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);

var builder = WebApplication.CreateBuilder(args);
// Файлы клиента (и Radzen) отдаются из результата сборки в любом окружении, а не только в Development.
builder.WebHost.UseStaticWebAssets();
var services = builder.Services;

services.AddApplicationDi();
services.AddInfrastructure(builder.Configuration);
services.AddDbContext<ApplicationDbContext>(o => o.UseNpgsql(builder.Configuration.GetConnectionString("SyraLix")));
// Maps the interface to the same scoped instance, so both resolutions in one request share one
// context and change tracker.
services.AddScoped<IApplicationDbContext>(sp => sp.GetRequiredService<ApplicationDbContext>());
// Keys are stored in the database under a fixed application name, so protected cookies and values
// stay readable across restarts and instances that share it.
services.AddDataProtection().SetApplicationName("SyraLix").PersistKeysToDbContext<ApplicationDbContext>();

services.AddIdentity<ApplicationUser, ApplicationRole>()
    .AddEntityFrameworkStores<ApplicationDbContext>()
    .AddDefaultTokenProviders();
services.ConfigureApplicationCookie(o =>
{
    o.Cookie.Name = "SyraLix.Auth";
    // API callers get plain 401 and 403 status codes instead of a redirect to a login page.
    o.Events.OnRedirectToLogin = c => { c.Response.StatusCode = StatusCodes.Status401Unauthorized; return Task.CompletedTask; };
    o.Events.OnRedirectToAccessDenied = c => { c.Response.StatusCode = StatusCodes.Status403Forbidden; return Task.CompletedTask; };
});
services.AddAuthorization(o => o.AddSyraLixPolicies());

services.AddMassTransit(x =>
{
    x.AddConsumer<SendEmailBusConsumer>();
    // Messages stay in process and are lost on restart. ConfigureEndpoints creates the receive
    // endpoint for the registered consumer.
    x.UsingInMemory((context, cfg) => cfg.ConfigureEndpoints(context));
});

services.AddExceptionHandler<ApiExceptionHandler>();
services.AddProblemDetails();
// Non-nullable reference properties are not treated as implicitly required in model validation.
// Any $top above 1000 is rejected.
services.AddControllers(o => o.SuppressImplicitRequiredAttributeForNonNullableReferenceTypes = true)
    .AddOData(o => o.Select().Filter().OrderBy().Expand().Count().SetMaxTop(1000)
        .AddRouteComponents("api/odata", ODataModel.Build()));

var app = builder.Build();

// The converter reads this static provider, so it is set before seeding and before any request is
// served.
ProjectExternalTaskTrackerApiPasswordProtectionConverter.Provider = app.Services.GetRequiredService<IDataProtectionProvider>();
await SeedData.InitializeAsync(app.Services, app.Configuration);

// Placed first so it catches exceptions from all later middleware and turns them into problem
// details through ApiExceptionHandler.
app.UseExceptionHandler();
app.UseBlazorFrameworkFiles();
app.UseStaticFiles();
app.UseAuthentication();
app.UseAuthorization();
app.MapControllers();
// Requests that match no controller or file return index.html, so the client's router handles deep
// links.
app.MapFallbackToFile("index.html");

app.Run();

public partial class Program;
