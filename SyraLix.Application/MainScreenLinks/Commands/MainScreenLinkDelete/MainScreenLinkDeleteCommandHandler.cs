/*
 * Deletes a main-screen link by id. Handle rejects a null command before any awaiting.
 * HandleInternal loads the single matching entity and throws NotFoundException when none exists;
 * otherwise it removes and saves the entity and returns the requested id.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Shared.Models.MainScreenLink;

using MediatR;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.MainScreenLinks.Commands.MainScreenLinkDelete;

public sealed class MainScreenLinkDeleteCommandHandler
	: IRequestHandler<MainScreenLinkDeleteCommand, long>
{
	private readonly IApplicationDbContext _context;

	public MainScreenLinkDeleteCommandHandler(IApplicationDbContext context)
	{
		_context = context;
	}
	
	public Task<long> Handle(MainScreenLinkDeleteCommand request, CancellationToken cancellationToken)
	{
		if(request == null) throw new InvalidArgumentException($"Объект не может быть null", nameof(request));

		return HandleInternal(request, cancellationToken);
	}
	
	private async Task<long> HandleInternal(MainScreenLinkDeleteCommand request, CancellationToken cancellationToken)
	{
		var entity = await _context.MainScreenLinks
			.Where(l => l.Id == request.Id)
			.SingleOrDefaultAsync(cancellationToken)
			.ConfigureAwait(false);

		// A missing row ends in an exception, so callers never get back an id for a row that did
		// not exist.
		if (entity == null)
		{
			throw new NotFoundException("Project", request.Id);
		}

		_context.MainScreenLinks.Remove(entity);
		await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

		// This value equals the deleted entity's id, because the lookup matched on it.
		return request.Id;
	}
}
