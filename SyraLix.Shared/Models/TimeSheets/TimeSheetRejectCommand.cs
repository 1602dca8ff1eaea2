/*
 * A MediatR request carrying a set of Ids; its handler returns a list of longs.
 */
using MediatR;

namespace SyraLix.Shared.Models.TimeSheets;

public sealed class TimeSheetRejectCommand : IRequest<List<long>>
{
    /// <summary>
    /// Идентификаторы
    /// </summary>
    public IEnumerable<long> Ids { get; set; } = null!;
}
