/*
 * Updates a main screen link from a command: it finds the link by id, copies the fields, saves,
 * and returns the model of the saved entity.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Shared.Models.MainScreenLink;

using MediatR;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.MainScreenLinks.Commands.MainScreenLinkUpdate;

public sealed class MainScreenLinkUpdateCommandHandler
	: IRequestHandler<MainScreenLinkUpdateCommand, MainScreenLinkModel>
{
	private readonly IApplicationDbContext _context;

	public MainScreenLinkUpdateCommandHandler(IApplicationDbContext context)
	{
		_context = context;
	}

	public Task<MainScreenLinkModel> Handle(MainScreenLinkUpdateCommand request, CancellationToken cancellationToken)
	{
		// The check runs before any await, so a null request throws at the call itself instead of
		// from the returned task.
		if(request == null) throw new InvalidArgumentException($"Объект не может быть null", nameof(request));

		return HandleInternal(request, cancellationToken);
	}

	private async Task<MainScreenLinkModel> HandleInternal(MainScreenLinkUpdateCommand request, CancellationToken cancellationToken)
	{
		// SingleOrDefaultAsync also throws if more than one link has this id. No match raises
		// NotFoundException.
		var entity = await _context.MainScreenLinks.SingleOrDefaultAsync(l => l.Id == request.Id, cancellationToken).ConfigureAwait(false)
			?? throw new NotFoundException("MainScreenLink", request.Id);
		MainScreenLinkMappers.Map(request, entity);
		await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
		// Mapped after saving, so the model reflects the entity as saved.
		return MainScreenLinkMappers.MapToModel(entity);
	}
}
