using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using SyraLix.Domain.Core.Entities;
using SyraLix.Infrastructure.Persistence;
using SyraLix.Shared.Models.Projects;

namespace SyraLix.Tests;

/// <summary>
/// The application's MediatR pipeline (validators, handlers) as the host joins it, on PostgreSQL.
/// </summary>
[Collection(nameof(SyraLixHost))]
public class ApplicationPipelineTests(SyraLixHost host)
{
    [Fact]
    public async Task ProjectCreate_RejectsAnInvalidCommandWithTheValidatorsMessage_AndCreatesAValidOne()
    {
        using var scope = host.Services.CreateScope();
        var context = host.Service<ApplicationDbContext>(scope);
        var approver = new ApplicationUser { UserName = "pm@example.org", Email = "pm@example.org", LastName = "Петров" };
        context.Users.Add(approver);
        await context.SaveChangesAsync();
        var mediator = host.Service<IMediator>(scope);

        var error = await Assert.ThrowsAsync<ValidationException>(() =>
            mediator.Send(new ProjectCreateCommand { Name = "Сайт", ApproverId = "" }));
        Assert.Contains(error.Errors, e => e.ErrorMessage == "Необходимо указать РП.");

        var created = await mediator.Send(new ProjectCreateCommand { Name = "Сайт", ApproverId = approver.Id });
        Assert.Equal("Сайт", (await context.Projects.SingleAsync(p => p.Id == created.Id)).Name);

        var duplicate = await Assert.ThrowsAsync<ValidationException>(() =>
            mediator.Send(new ProjectCreateCommand { Name = "Сайт", ApproverId = approver.Id }));
        Assert.Contains(duplicate.Errors, e => e.ErrorMessage == "Указанное название уже существует.");
    }
}
