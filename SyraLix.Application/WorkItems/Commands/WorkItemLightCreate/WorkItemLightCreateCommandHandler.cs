/*
 * Creates a new work item that is authored by and assigned to the calling user, sets its creation
 * time and its initial New status, copies the command's fields onto it, saves it and returns it as
 * a model. Handle only checks the request, and HandleInternal does the async work. The defaults
 * are written before the mapping call, so if the mapper sets any of the same properties, its
 * values replace these defaults.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.WorkItems;
using MediatR;
using Enums = SyraLix.Domain.Core.Enums;

namespace SyraLix.Application.WorkItems.Commands.WorkItemLightCreate;

public sealed class WorkItemLightCreateCommandHandler : IRequestHandler<WorkItemLightCreateCommand, WorkItemModel>
{
    private readonly IApplicationDbContext _context;
    private readonly ICurrentUserService _currentUserService;
    private readonly IDateTimeService _dateTimeService;

    public WorkItemLightCreateCommandHandler(IApplicationDbContext context,
        ICurrentUserService currentUserService,
        IDateTimeService dateTimeService)
    {
        _context = context;
        _currentUserService = currentUserService;
        _dateTimeService = dateTimeService;
    }

    /// <summary>
    /// This method is not async, so a null request throws straight to the caller instead of being
    /// wrapped in the returned task.
    /// </summary>
    public Task<WorkItemModel> Handle(WorkItemLightCreateCommand request,
        CancellationToken cancellationToken)
    {
        if (request is null)
        {
            throw new InvalidArgumentException($"Объект не может быть null", nameof(request));
        }

        return HandleInternal(request, cancellationToken);
    }

    private async Task<WorkItemModel> HandleInternal(WorkItemLightCreateCommand request,
        CancellationToken cancellationToken)
    {
        var entity = new WorkItem();

        entity.AuthorId = _currentUserService.UserId;
        entity.AssignedUserId = _currentUserService.UserId;
        // Only the DateTime part of the service's Now is stored.
        entity.CreatedDate = _dateTimeService.Now.DateTime;
        entity.Status = (int)Enums.WorkItemStatus.New;
        
        WorkItemMappers.Map(request, entity);

        await _context.WorkItems.AddAsync(entity, cancellationToken).ConfigureAwait(false);
        await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        return WorkItemMappers.MapToModel(entity);
    }
}
