/*
 * Reports one user's progress for a month by summing the hours that user logged in time sheets for
 * the requested month and year, and the hours the business calendar sets for that same month. Both
 * sums run in the database, one after the other, and come back side by side so the caller can
 * compare logged hours with the month's total.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.TimeSheets;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.TimeSheets.Queries.TimeSheetGetProgressInMonth;

public sealed class TimeSheetGetProgressInMonthHandler : IRequestHandler<TimeSheetGetProgressInMonthQuery, TimeSheetGetProgressInMonthResponse>
{
    private readonly IApplicationDbContext _context;

    public TimeSheetGetProgressInMonthHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public Task<TimeSheetGetProgressInMonthResponse> Handle(TimeSheetGetProgressInMonthQuery request, CancellationToken cancellationToken)
    {
        // This check sits in the non-async Handle, so a null request throws straight to the caller
        // instead of being stored in the returned task.
        if (request is null)
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));

        return HandleInternal(request, cancellationToken);
    }

    private async Task<TimeSheetGetProgressInMonthResponse> HandleInternal(TimeSheetGetProgressInMonthQuery request, CancellationToken cancellationToken)
    {
        // Month and year are matched separately: a sheet dated in month 3 of the requested year
        // counts only for Month 3 of that Year.
        var userHours = await _context.TimeSheets
            .Where(ts => ts.AuthorId == request.UserId &&
                         ts.TimeSheetDate.Month == request.Month &&
                         ts.TimeSheetDate.Year == request.Year)
            .SumAsync(ts => ts.Hours, cancellationToken);

        // Sums every calendar entry for that month, not only those of one user.
        var totalHours = await _context.BusinessCalendarItems
            .Where(b => b.Year == request.Year && b.Month == request.Month)
            .SumAsync(b => b.Hours, cancellationToken).ConfigureAwait(false);

        return new TimeSheetGetProgressInMonthResponse
        {
            AddedHours = userHours,
            TotalHours = totalHours,
        };
    }
}
