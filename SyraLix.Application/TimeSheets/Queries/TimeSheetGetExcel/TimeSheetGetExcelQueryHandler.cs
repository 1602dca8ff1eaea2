/*
 * Builds an Excel file of the time sheets in a date range and returns its bytes. The project,
 * sub-project, activity and author are loaded with each entry for the file builder. Users in the
 * time-sheet-user role get only their own entries, and their UserIds filter is ignored. For other
 * roles, UserIds can narrow the authors. The project, sub-project, activity and status lists each
 * add a filter only when they are non-null and non-empty, so an empty list means no restriction.
 */
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared;
using SyraLix.Shared.Models.TimeSheets;
using MediatR;
using Microsoft.EntityFrameworkCore;
namespace SyraLix.Application.TimeSheets.Queries.TimeSheetGetExcel;

public sealed class TimeSheetGetExcelQueryHandler : IRequestHandler<TimeSheetGetExcelQuery, byte[]>
{
    private readonly IApplicationDbContext _context;
    private readonly IExcelFileBuilder _excelFileBuilder;
    private readonly ICurrentUserService _currentUserService;

    public TimeSheetGetExcelQueryHandler(
            IApplicationDbContext context,
            IExcelFileBuilder excelFileBuilder,
            ICurrentUserService currentUserService)
    {
        _context = context;
        _excelFileBuilder = excelFileBuilder;
        _currentUserService = currentUserService;
    }

    public Task<byte[]> Handle(TimeSheetGetExcelQuery request, CancellationToken cancellationToken)
    {
        if (request is null)
        {
            throw new InvalidArgumentException("Объект не может быть null", nameof(request));
        }

        return HandleInternal(request, cancellationToken);
    }

    private async Task<byte[]> HandleInternal(TimeSheetGetExcelQuery request, CancellationToken cancellationToken)
    {
        // Нужно установить время в конец дня, чтобы фильтрация по интервалу выдавала в том числе и записи
        // с временем больше, чем 00:00:00 у конечной даты
        var enddate = request.EndDate.AddHours(23).AddMinutes(59).AddSeconds(59);

        // Loading the related entities here lets the builder read their data without further
        // queries.
        var query = _context.TimeSheets.Include(t => t.Project)
                                          .Include(t => t.SubProject)
                                          .Include(t => t.Activity)
                                          .Include(t => t.Author)
                                          .Where(ts => ts.TimeSheetDate >= request.StartDate && ts.TimeSheetDate <= enddate);

        if (_currentUserService.IsInRole(UserConstants.RoleNameTimeSheetUser))
        {
            query = query.Where(ts => ts.AuthorId == _currentUserService.UserId);
        }
        else
        {
            // When UserIds is null or empty, entries from every author in the range are exported.
            if (request.UserIds is not null && request.UserIds.Any())
            {
                query = query.Where(ts => request.UserIds.Contains(ts.AuthorId));
            }
        }

        if (request.ProjectIds is not null && request.ProjectIds.Any())
        {
            query = query.Where(ts => request.ProjectIds.Contains(ts.ProjectId));
        }

        if (request.SubProjectIds is not null && request.SubProjectIds.Any())
        {
            query = query.Where(ts => request.SubProjectIds.Contains(ts.SubProjectId));
        }

        if (request.ActivityIds is not null && request.ActivityIds.Any())
        {
            query = query.Where(ts => request.ActivityIds.Contains(ts.ActivityId));
        }

        if (request.Statuses is not null && request.Statuses.Any())
        {
            query = query.Where(ts => request.Statuses.Contains(ts.Status));
        }

        // AsNoTracking is used because the entities are only read to build the file and are never
        // saved back.
        var result = await query.AsNoTracking().ToListAsync(cancellationToken).ConfigureAwait(false);

        // The builder receives the filtered list even when it is empty, and its byte array is
        // returned as is.
        return _excelFileBuilder.BuildTimeSheetsFile(result);
    }
}
