/*
 * A MediatR request holding only an Id; its handler returns a long.
 */
using MediatR;

namespace SyraLix.Shared.Models.WorkItems;

public sealed class WorkItemDeleteCommand : BaseModel, IRequest<long>;
