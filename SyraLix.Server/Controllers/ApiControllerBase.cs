/*
 * Base for thin controllers that require a signed-in user and forward each action's request to
 * MediatR with the request's abort token, so a dropped connection cancels the handler.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace SyraLix.Server.Controllers;

/// <summary>
/// Тонкий контроллер: api/{Controller}/{Action}[/{id}], каждое действие отправляет запрос MediatR.
/// </summary>
[ApiController]
[Authorize]
[Route("api/[controller]")]
public abstract class ApiControllerBase : ControllerBase
{
    private ISender? _sender;

    /// <summary>
    /// Resolved on first use and reused for the rest of this controller instance.
    /// </summary>
    protected ISender Sender => _sender ??= HttpContext.RequestServices.GetRequiredService<ISender>();

    protected Task<TResponse> Send<TResponse>(IRequest<TResponse> request) => Sender.Send(request, HttpContext.RequestAborted);
}
