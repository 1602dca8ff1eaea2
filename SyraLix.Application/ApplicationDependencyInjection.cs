/*
 * Wires the application layer into the container as an extension on IServiceCollection. Validators
 * and MediatR handlers are found by scanning this assembly, then two open generic pipeline
 * behaviors wrap every request. Validation is registered before the post-processor behavior, so in
 * MediatR's pipeline it wraps the whole post-processing step. Each post-processor is bound to an
 * exact command and response pair, so it fires only for the command whose handler returns that
 * response type.
 */
using System.Reflection;

using FluentValidation;

using SyraLix.Application.Common.Behaviors;
using SyraLix.Application.ProjectTeams.Commands.ProjectTeamAddMember;
using SyraLix.Application.ProjectTeams.Commands.ProjectTeamRemoveMember;
using SyraLix.Application.TimeSheets.Commands.TimeSheetReject;
using SyraLix.Application.WorkItems.Commands.WorkItemAddComment;
using SyraLix.Application.WorkItems.Commands.WorkItemAddTag;
using SyraLix.Application.WorkItems.Commands.WorkItemChangeAssignedUser;
using SyraLix.Application.WorkItems.Commands.WorkItemChangeStatus;
using SyraLix.Application.WorkItems.Commands.WorkItemCopy;
using SyraLix.Application.WorkItems.Commands.WorkItemLightUpdate;
using SyraLix.Application.WorkItems.Commands.WorkItemRemoveTag;
using SyraLix.Application.WorkItems.Commands.WorkItemUpdate;
using SyraLix.Shared.Models.ProjectTeams;
using SyraLix.Shared.Models.TimeSheets;
using SyraLix.Shared.Models.WorkItems;

using MediatR;
using MediatR.Pipeline;

using Microsoft.Extensions.DependencyInjection;

namespace SyraLix.Application;

public static class ApplicationDependencyInjection
{
    public static IServiceCollection AddApplicationDi(
        this IServiceCollection services)
    {
        // Assembly.GetExecutingAssembly() resolves to this application assembly, so validators
        // defined in other assemblies are not picked up here.
        services.AddValidatorsFromAssembly(Assembly.GetExecutingAssembly());
        services.AddMediatR(
            cfg => cfg.RegisterServicesFromAssembly(Assembly.GetExecutingAssembly())); // IMediatr's up to date version(v. 12.x) registration services (requires import to Microsoft.Extensions.DependencyInjection)
        // The open generic registration is closed over each request and response type at
        // resolution, so every MediatR request passes through ValidationBehaviour.
        services.AddTransient(typeof(IPipelineBehavior<,>), typeof(ValidationBehaviour<,>));
        // The generic arguments must match the command's declared response type exactly. With a
        // mismatch such as IEnumerable<long> instead of List<long>, the processor would not be
        // resolved and would simply not run.
        services
            .AddTransient<IRequestPostProcessor<TimeSheetRejectCommand, List<long>>,
                TimeSheetRejectCommandAfterBehavior>();

        // <--------------- Work Items ---------->
        services.AddTransient<IRequestPostProcessor<WorkItemUpdateCommand, WorkItemModel>,
            WorkItemUpdateCommandAfterBehavior>();
        services
            .AddTransient<IRequestPostProcessor<WorkItemAddCommentCommand, WorkItemCommentModel>,
                WorkItemAddCommentCommandAfterBehavior>();
        services
            .AddTransient<IRequestPostProcessor<WorkItemAddTagCommand, WorkItemTagModel>,
                WorkItemAddTagCommandAfterBehavior>();
        services
            .AddTransient<IRequestPostProcessor<WorkItemChangeAssignedUserCommand, WorkItemModel>,
                WorkItemChangeAssignedUserCommandAfterBehavior>();
        services.AddTransient<IRequestPostProcessor<WorkItemChangeStatusCommand, WorkItemModel>,
            WorkItemChangeStatusCommandAfterBehavior>();
        services.AddTransient<IRequestPostProcessor<WorkItemCopyCommand, WorkItemModel>,
            WorkItemCopyCommandAfterBehavior>();
        // Keyed on a long response, so this processor receives the remove-tag handler's result as
        // a plain number.
        services
            .AddTransient<IRequestPostProcessor<WorkItemRemoveTagCommand, long>,
                WorkItemRemoveTagCommandAfterBehavior>();
        services
            .AddTransient<IRequestPostProcessor<WorkItemLightUpdateCommand, WorkItemModel>,
                WorkItemLightUpdateCommandAfterHandler>();

        // <--------------- Project Teams ---------->
        services.AddTransient<IRequestPostProcessor<ProjectTeamAddMemberCommand, ProjectTeamUserModel>,
            ProjectTeamAddMemberCommandAfterBehavior>();
        services
            .AddTransient<IRequestPostProcessor<ProjectTeamRemoveMemberCommand, ProjectTeamUserModel>,
                ProjectTeamRemoveMemberCommandAfterBehavior>();

        // RequestPostProcessorBehavior resolves the IRequestPostProcessor registrations for the
        // current request and response pair and calls them after the handler returns.
        services.AddTransient(typeof(IPipelineBehavior<,>), typeof(RequestPostProcessorBehavior<,>));
        // Returning the collection lets callers chain further registrations.
        return services;
    }
}
