/*
 * Supplies the local current time with its offset for IDateTimeService.
 */
using SyraLix.Application.Common.Interfaces;

namespace SyraLix.Infrastructure.Services;

public sealed class DateTimeService : IDateTimeService
{
    public DateTimeOffset Now => DateTimeOffset.Now;
}
