/*
 * Creates a time-sheet activity from a command and returns it as a model. The null check runs
 * before any awaiting, so a null request throws as soon as Handle is called. The work then maps
 * the command onto a new entity, adds it, saves through the context, and maps the saved entity
 * back.
 */
using SyraLix.Application.Common;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.Activities;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.Activities.Commands.ActivityCreate;

public sealed class ActivityCreateCommandHandler : IRequestHandler<ActivityCreateCommand, ActivityModel>
{
	private readonly IApplicationDbContext _context;

	public ActivityCreateCommandHandler(IApplicationDbContext context)
	{
		_context = context;
	}

	public Task<ActivityModel> Handle(ActivityCreateCommand request, CancellationToken cancellationToken)
	{
		// Handle is not async, so this exception reaches the caller directly instead of being
		// stored in the returned task.
		if (request is null)
			throw new InvalidArgumentException(ValidationCommonMessages.ObjectCantBeNullValidatorText, nameof(request));

		return HandleInternal(request, cancellationToken);
	}

	private async Task<ActivityModel> HandleInternal(ActivityCreateCommand request, CancellationToken cancellationToken)
	{
		TimeSheetActivity entity = new();

		ActivityMappers.Map(request, entity);

		await _context.TimeSheetActivities.AddAsync(entity, cancellationToken).ConfigureAwait(false);
		await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

		// Mapping happens after SaveChangesAsync, so the returned model reflects any values the
		// save wrote back onto the entity.
		return ActivityMappers.MapToModel(entity);
	}
}
