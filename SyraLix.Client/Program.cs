/*
 * Boots the WebAssembly client. It fixes the Russian culture, mounts App and the head outlet, and
 * points the HTTP clients at the api/ path under the host base address. It then registers Radzen,
 * feature flags, authorization and the API-backed services. Authentication state comes from
 * ServerAuthenticationStateProvider, and some services are exposed under several interfaces backed
 * by one instance. Every registration must happen before Build, and RunAsync then keeps the app
 * running.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.FeatureManagement;
using Radzen;
using SyraLix.Client;
using SyraLix.Client.Services;
using SyraLix.Client.Services.CashFlowItems;
using SyraLix.Client.Services.MainScreenLinks;
using SyraLix.Client.Services.Notifications;
using SyraLix.Client.Services.TimeSheets;
using SyraLix.Client.Services.Users;
using SyraLix.Services.Shared.BusinessCalendarItems;
using SyraLix.Services.Shared.CashFlowActivities;
using SyraLix.Services.Shared.CashFlowItems;
using SyraLix.Services.Shared.Notices;
using SyraLix.Services.Shared.Organizations;
using SyraLix.Services.Shared.Projects;
using SyraLix.Services.Shared.ProjectTeams;
using SyraLix.Services.Shared.Roles;
using SyraLix.Services.Shared.SubProjects;
using SyraLix.Services.Shared.TimeSheetActivities;
using SyraLix.Services.Shared.TimeSheets;
using SyraLix.Services.Shared.Users;
using SyraLix.Services.Shared.WorkItems;
using SyraLix.Shared.Constants;

// Set before any component renders, so number and date formatting on every thread follows ru-RU
// unless code passes its own culture.
var culture = new CultureInfo("ru-RU");
CultureInfo.DefaultThreadCurrentCulture = culture;
CultureInfo.DefaultThreadCurrentUICulture = culture;

var builder = WebAssemblyHostBuilder.CreateDefault(args);
builder.RootComponents.Add<App>("#app");
builder.RootComponents.Add<HeadOutlet>("head::after");

// Resolves api/ relative to the base address, so a base path of /app/ gives /app/api/ and a
// request such as Account/UserInfo goes under it. This relies on the base address ending in a
// slash, since otherwise its last segment would be replaced.
var apiBase = new Uri(new Uri(builder.HostEnvironment.BaseAddress), "api/");
var services = builder.Services;
services.AddScoped(_ => new HttpClient { BaseAddress = apiBase });
services.AddHttpClient("SyraLix.ServerAPIPublic", client => client.BaseAddress = apiBase);

services.AddRadzenComponents();
services.AddScoped<IUINotificationService, RadzenNotificationService>();
services.AddFeatureManagement();

services.AddAuthorizationCore(o => o.AddSyraLixPolicies());
services.AddCascadingAuthenticationState();
services.AddScoped<ServerAuthenticationStateProvider>();
// Maps the framework's AuthenticationStateProvider to the same scoped instance, so Refresh on the
// concrete type notifies the provider that the cascading state listens to.
services.AddScoped<AuthenticationStateProvider>(sp => sp.GetRequiredService<ServerAuthenticationStateProvider>());

// Each concrete service is registered once and its interfaces resolve through it, so the wasm
// interface and the shared interface get one instance per scope rather than two.
services.AddScoped<UserWasmService>();
services.AddScoped<IUserWasmService>(sp => sp.GetRequiredService<UserWasmService>());
services.AddScoped<IUserService>(sp => sp.GetRequiredService<UserWasmService>());
services.AddScoped<TimeSheetWasmService>();
services.AddScoped<ITimeSheetWasmService>(sp => sp.GetRequiredService<TimeSheetWasmService>());
services.AddScoped<ITimeSheetService>(sp => sp.GetRequiredService<TimeSheetWasmService>());
services.AddScoped<CashFlowItemWasmService>();
services.AddScoped<ICashFlowItemWasmService>(sp => sp.GetRequiredService<CashFlowItemWasmService>());
services.AddScoped<ICashFlowItemService>(sp => sp.GetRequiredService<CashFlowItemWasmService>());
services.AddScoped<IMainScreenLinkService, MainScreenLinkService>();
services.AddScoped<IMainScreenLinkPublicService, MainScreenLinkPublicService>();
services.AddScoped<IProjectService, ProjectService>();
services.AddScoped<IProjectTeamService, ProjectTeamService>();
services.AddScoped<IRoleService, RoleService>();
services.AddScoped<ISubProjectService, SubProjectService>();
services.AddScoped<ITimeSheetActivityService, TimeSheetActivityService>();
services.AddScoped<ITimeSheetsAnaliticsService, TimeSheetsAnaliticsService>();
services.AddScoped<IWorkItemService, WorkItemService>();
services.AddScoped<IBusinessCalendarItemService, BusinessCalendarItemService>();
services.AddScoped<INoticeService, NoticeService>();
services.AddScoped<ICashFlowActivityService, CashFlowActivityService>();
services.AddScoped<IOrganizationService, OrganizationService>();

await builder.Build().RunAsync();
