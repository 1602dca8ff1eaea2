using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using SyraLix.Application;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Domain.Core.Entities;
using SyraLix.Infrastructure.Persistence;
using SyraLix.Shared.Models.Projects;

namespace SyraLix.Tests;

/// <summary>
/// The application's MediatR pipeline (validators, handlers) on the EF model and PostgreSQL.
/// </summary>
public class ApplicationPipelineTests
{
    private const string ConnectionString = "Host=localhost;Database=syralix_tests_pipeline;Username=syralix;Password=syralix";

    private static ServiceProvider CreateServices()
    {
        AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
        var services = new ServiceCollection();
        services.AddApplicationDi();
        services.AddDbContext<ApplicationDbContext>(o => o.UseNpgsql(ConnectionString));
        services.AddScoped<IApplicationDbContext>(sp => sp.GetRequiredService<ApplicationDbContext>());
        var provider = services.BuildServiceProvider();
        using var scope = provider.CreateScope();
        var context = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
        context.Database.EnsureDeleted();
        context.Database.EnsureCreated();
        return provider;
    }

    [Fact]
    public async Task ProjectCreate_RejectsAnInvalidCommandWithTheValidatorsMessage_AndCreatesAValidOne()
    {
        using var provider = CreateServices();
        using var scope = provider.CreateScope();
        var context = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
        var approver = new ApplicationUser { UserName = "pm@example.org", Email = "pm@example.org", LastName = "Петров" };
        context.Users.Add(approver);
        await context.SaveChangesAsync();
        var mediator = scope.ServiceProvider.GetRequiredService<IMediator>();

        var error = await Assert.ThrowsAsync<ValidationException>(() =>
            mediator.Send(new ProjectCreateCommand { Name = "Сайт", ApproverId = "" }));
        Assert.Contains(error.Errors, e => e.ErrorMessage == "Необходимо указать РП.");

        var created = await mediator.Send(new ProjectCreateCommand { Name = "Сайт", ApproverId = approver.Id });
        Assert.True(created.Id > 0);
        Assert.Equal("Сайт", (await context.Projects.SingleAsync(p => p.Id == created.Id)).Name);

        var duplicate = await Assert.ThrowsAsync<ValidationException>(() =>
            mediator.Send(new ProjectCreateCommand { Name = "Сайт", ApproverId = approver.Id }));
        Assert.Contains(duplicate.Errors, e => e.ErrorMessage == "Указанное название уже существует.");
    }
}
