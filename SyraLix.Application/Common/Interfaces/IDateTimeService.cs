/*
 * Supplies the current time, with its offset, through an injectable service.
 */
namespace SyraLix.Application.Common.Interfaces;

public interface IDateTimeService
{
    DateTimeOffset Now { get; }
}
