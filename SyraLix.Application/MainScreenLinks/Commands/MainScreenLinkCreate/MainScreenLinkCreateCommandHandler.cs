/*
 * Creates a main-screen link. Handle rejects a null command. HandleInternal then maps the command
 * onto a new entity, adds and saves it through the shared context, and maps the saved entity back
 * into the returned model.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Application.Common.Mappings;
using SyraLix.Shared.Models.MainScreenLink;

using MediatR;

namespace SyraLix.Application.MainScreenLinks.Commands.MainScreenLinkCreate;

public sealed class MainScreenLinkCreateCommandHandler
	: IRequestHandler<MainScreenLinkCreateCommand, MainScreenLinkModel>
{
	private readonly IApplicationDbContext _context;

	public MainScreenLinkCreateCommandHandler(IApplicationDbContext context)
	{
		_context = context;
	}
	
	/// <summary>
	/// The null check stays outside the async method, so it throws when Handle is called, not when
	/// the returned task is awaited.
	/// </summary>
	public Task<MainScreenLinkModel> Handle(MainScreenLinkCreateCommand request, CancellationToken cancellationToken)
	{
		if(request == null) throw new InvalidArgumentException($"Объект не может быть null", nameof(request));

		return HandleInternal(request, cancellationToken);
	}
	
	private async Task<MainScreenLinkModel> HandleInternal(MainScreenLinkCreateCommand request, CancellationToken cancellationToken)
	{
		var entity = new Domain.Core.Entities.MainScreenLink();
		MainScreenLinkMappers.Map(request, entity);
		await _context.MainScreenLinks.AddAsync(entity, cancellationToken).ConfigureAwait(false);
		await _context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
		// Mapping runs after SaveChanges, so the model reflects the entity as it stands after
		// saving.
		return MainScreenLinkMappers.MapToModel(entity);
	}
}
