/*
 * Prepares the database and required reference data at startup. Program awaits it after the app is
 * built and before the middleware is configured. Within one DI scope it creates the schema, adds
 * any missing default roles and the two balance-adjustment cash-flow activities, saves them, and
 * then creates the admin account if configuration supplies one. Each insert is preceded by an
 * existence check, so a repeated run adds only what is missing.
 */
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using SyraLix.Domain.Core.Entities;
using SyraLix.Infrastructure.Persistence;
using SyraLix.Shared;

namespace SyraLix.Server.Infrastructure;

/// <summary>
/// Схема из модели EF, роли по умолчанию, статьи корректировки остатка и администратор из конфигурации (секция Admin), если их нет.
/// </summary>
public static class SeedData
{
    public static async Task InitializeAsync(IServiceProvider services, IConfiguration configuration)
    {
        // The DbContext and Identity managers are scoped services, so they come from a dedicated
        // scope that is disposed when the method returns.
        using var scope = services.CreateScope();
        var context = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
        // Creates the schema from the EF model only when the database does not exist. It applies
        // no migrations and does not alter an existing schema.
        await context.Database.EnsureCreatedAsync();

        var roleManager = scope.ServiceProvider.GetRequiredService<RoleManager<ApplicationRole>>();
        foreach (var role in UserConstants.DefaultRoles)
        {
            if (!await roleManager.RoleExistsAsync(role))
            {
                await roleManager.CreateAsync(new ApplicationRole { Name = role });
            }
        }

        // Корректировка остатка проводит разницу по этим двум закрытым статьям.
        foreach (var isIncome in new[] { true, false })
        {
            // Matches on the flags, not the name, so a renamed adjustment activity still counts.
            // If only the income one exists, only the expense one is added.
            if (!await context.CashFlowActivities.AnyAsync(a => a.IsAdjustment && a.IsIncome == isIncome))
            {
                context.CashFlowActivities.Add(new CashFlowActivity
                {
                    Name = isIncome ? "Корректировка остатка (приход)" : "Корректировка остатка (расход)",
                    IsIncome = isIncome,
                    IsAdjustment = true
                });
            }
        }

        // One save persists the activities added above. RoleManager has already stored the roles
        // itself.
        await context.SaveChangesAsync();

        var email = configuration["Admin:Email"];
        var password = configuration["Admin:Password"];
        // If either setting is missing or empty, no admin is created and seeding simply ends.
        if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password))
        {
            return;
        }

        var userManager = scope.ServiceProvider.GetRequiredService<UserManager<ApplicationUser>>();
        // An existing user with this email is left untouched: the password is not reset and the
        // role is not re-added.
        if (await userManager.FindByEmailAsync(email) is null)
        {
            var admin = new ApplicationUser { UserName = email, Email = email, LastName = "Администратор" };
            var result = await userManager.CreateAsync(admin, password);
            if (!result.Succeeded)
            {
                // A failure, such as a password that breaks Identity's password rules, throws and
                // stops startup, because Program awaits this method.
                throw new InvalidOperationException(string.Join(" ", result.Errors.Select(e => e.Description)));
            }

            await userManager.AddToRoleAsync(admin, UserConstants.RoleNameAdmin);
        }
    }
}
