/*
 * A MediatR request identified by Id whose handler returns a TimeSheetModel.
 */
using MediatR;

namespace SyraLix.Shared.Models.TimeSheets;

public sealed class TimeSheetCopyCommand : BaseModel, IRequest<TimeSheetModel>;
