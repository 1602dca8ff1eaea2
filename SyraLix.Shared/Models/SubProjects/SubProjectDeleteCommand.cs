/*
 * A MediatR request holding only an Id; its handler returns a long.
 */
using MediatR;

namespace SyraLix.Shared.Models.SubProjects;

public sealed class SubProjectDeleteCommand : BaseModel, IRequest<long>;
