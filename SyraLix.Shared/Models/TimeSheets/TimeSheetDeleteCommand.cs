/*
 * A MediatR request holding only an Id; its handler returns a long.
 */
using MediatR;

namespace SyraLix.Shared.Models.TimeSheets;

public sealed class TimeSheetDeleteCommand : BaseModel, IRequest<long>;
