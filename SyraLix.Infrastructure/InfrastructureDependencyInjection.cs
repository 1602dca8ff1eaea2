/*
 * Registers the infrastructure implementations of the application interfaces and returns the
 * collection for chaining. The current user, the user manager and notices are scoped. The clock,
 * the Excel builder and the push sender are singletons, and the mail sender is transient.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Infrastructure.Identity;
using SyraLix.Infrastructure.Services;

namespace SyraLix.Infrastructure;

public static class InfrastructureDependencyInjection
{
    /// <summary>
    /// Реализации интерфейсов приложения; контекст БД, Identity и шину регистрирует хост.
    /// </summary>
    public static IServiceCollection AddInfrastructure(this IServiceCollection services, IConfiguration configuration)
    {
        services.AddHttpContextAccessor();
        // SmtpOptions binds from the configuration section named by SmtpOptions.Smtp.
        services.Configure<SmtpOptions>(configuration.GetSection(SmtpOptions.Smtp));
        services.AddScoped<ICurrentUserService, CurrentUserService>();
        services.AddSingleton<IDateTimeService, DateTimeService>();
        services.AddScoped<IUserManagerService, UserManagerService>();
        services.AddTransient<IEmailSender, SmtpEmailSender>();
        services.AddSingleton<IExcelFileBuilder, ExcelFileBuilder>();
        services.AddSingleton<IPushNotificationSender, LoggingPushNotificationSender>();
        services.AddScoped<INoticeService, NoticeService>();
        services.AddHttpClient();
        // Built by a factory because the provider takes two named HttpClients, Jira and
        // AzureDevops; IHttpClientFactory comes from the AddHttpClient call just above.
        services.AddScoped<IExternalTaskTrackerProvider>(sp =>
        {
            var factory = sp.GetRequiredService<IHttpClientFactory>();
            return new ExternalTaskTrackerProvider(factory.CreateClient("Jira"), factory.CreateClient("AzureDevops"),
                sp.GetRequiredService<ILogger<ExternalTaskTrackerProvider>>());
        });
        return services;
    }
}
