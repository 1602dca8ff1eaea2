/*
 * Stores a status value for one time sheet together with a log date and the author who wrote it.
 */
namespace SyraLix.Domain.Core.Entities;

public class TimeSheetLog
{
    public long Id { get; set; }

    public long TimeSheetId { get; set; }

    public TimeSheet? TimeSheet { get; set; }

    public DateTime LogDate { get; set; }

    public int Status { get; set; }

    public string AuthorId { get; set; } = null!;

    public ApplicationUser Author { get; set; } = null!;
}
