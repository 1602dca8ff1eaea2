/*
 * After a reject command has been handled, sends one time-sheet notice to the authors of the
 * rejected sheets, listing their dates. As a MediatR post-processor it reads the handler's
 * response, the list of ids, rather than the request.
 */
using SyraLix.Application.Common.Interfaces;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.Notices;
using SyraLix.Shared.Models.TimeSheets;
using MediatR.Pipeline;
using Microsoft.EntityFrameworkCore;

namespace SyraLix.Application.TimeSheets.Commands.TimeSheetReject;

public class TimeSheetRejectCommandAfterBehavior(IApplicationDbContext context,
    ICurrentUserService currentUserService,
    INoticeService noticeService)
    : IRequestPostProcessor<TimeSheetRejectCommand, List<long>>
{
    private readonly ICurrentUserService _currentUserService = currentUserService;

    private readonly IApplicationDbContext _context = context;

    private readonly INoticeService _noticeService = noticeService;

    public async Task Process(TimeSheetRejectCommand request, List<long> response, CancellationToken cancellationToken)
    {
        if (string.IsNullOrWhiteSpace(_currentUserService.UserId))
        {
            return;
        }

        // The Contains becomes an IN filter over the returned ids. An author with several rejected
        // sheets appears once per sheet.
        var users = await _context.TimeSheets
            .Where(ts => response.Contains(ts.Id))
            .Select(ts => new { ts.AuthorId, ts.TimeSheetDate })
            .ToListAsync(cancellationToken);

        // The dates are joined with a bare comma, so two sheets give "date1,date2". That string
        // fills the template stored for the time-sheet notice type.
        var message = string.Format(NoticeHelper.NoticeTypeMessages[(int)NoticeType.TimeSheet],
            string.Join(',', users.Select(t => t.TimeSheetDate)));

        await _noticeService.Create((int)NoticeType.TimeSheet, message,
            users.Select(t => t.AuthorId).ToList(),
            cancellationToken);
    }
}
