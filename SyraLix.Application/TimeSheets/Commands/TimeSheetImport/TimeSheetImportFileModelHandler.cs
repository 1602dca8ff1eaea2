/*
 * Imports timesheets from an Excel file on an all-or-nothing basis. The file content is parsed
 * into rows, each row is validated and resolved against users and activities by ToTimeSheetAsync,
 * and problems are collected per row id. All timesheets are added and saved in one
 * SaveChangesAsync only when no row failed; otherwise nothing is written, and the error dictionary
 * is returned either way.
 */
using System.Globalization;
using MediatR;
using Microsoft.EntityFrameworkCore;
using SyraLix.Application.Common.Exceptions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.TimeSheets;

namespace SyraLix.Application.TimeSheets.Commands.TimeSheetImport;

/// <summary>
/// Загружает таймшиты из файла Excel: все строки или ни одной; ошибки возвращаются по номерам строк.
/// </summary>
public sealed class TimeSheetImportFileModelHandler(IApplicationDbContext context, IExcelFileBuilder excelFileBuilder, IDateTimeService dateTimeService)
    : IRequestHandler<TimeSheetImportFileModel, TimeSheetImportResponseModel>
{
    public async Task<TimeSheetImportResponseModel> Handle(TimeSheetImportFileModel request, CancellationToken cancellationToken)
    {
        // A null request and blank file content are both reported as the same missing-file error.
        if (request is null || string.IsNullOrWhiteSpace(request.FileContent))
            throw new InvalidArgumentException("Необходимо выбрать файл", nameof(request));

        List<TimeSheetImportModel> rows;
        try
        {
            // ToList forces the whole file to be read inside the try, so parse failures raised
            // during lazy enumeration are caught here too.
            rows = excelFileBuilder.GetTimeSheetsFromFile(request.FileContent).ToList();
        }
        catch (Exception exception) when (exception is FormatException or InvalidDataException or ArgumentException)
        {
            throw new InvalidArgumentException($"Файл не прочитан: {exception.Message}", nameof(request));
        }

        var errors = new Dictionary<int, string>();
        var timeSheets = new List<TimeSheet>();
        foreach (var row in rows)
        {
            var timeSheet = await ToTimeSheetAsync(row, errors, cancellationToken).ConfigureAwait(false);
            if (timeSheet is not null)
            {
                timeSheets.Add(timeSheet);
            }
        }

        if (errors.Count == 0)
        {
            await context.TimeSheets.AddRangeAsync(timeSheets, cancellationToken).ConfigureAwait(false);
            await context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
        }

        return new TimeSheetImportResponseModel { ImportResults = errors };
    }

    /// <summary>
    /// Returns an entity for a valid row, or null after recording all of that row's problems as one
    /// message joined by "; "; each row costs two database queries.
    /// </summary>
    private async Task<TimeSheet?> ToTimeSheetAsync(TimeSheetImportModel row, Dictionary<int, string> errors, CancellationToken cancellationToken)
    {
        var problems = new List<string>();
        // The exact pattern needs a two-digit day and month and a four-digit year, so a
        // single-digit day without its leading zero fails.
        if (!DateTime.TryParseExact(row.TimeSheetDate, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
            problems.Add($"дата \"{row.TimeSheetDate}\" не в формате дд.мм.гггг");
        if (row.Hours <= 0)
            problems.Add("часы должны быть больше нуля");
        if (string.IsNullOrWhiteSpace(row.Description))
            problems.Add("нет описания");

        // A user with no matching email leaves authorId null.
        var authorId = await context.Users.Where(u => u.Email == row.UserEmail).Select(u => u.Id).FirstOrDefaultAsync(cancellationToken).ConfigureAwait(false);
        if (authorId is null)
            problems.Add($"пользователь {row.UserEmail} не найден");

        // The activity must match all three names, for activity, sub-project and project; if
        // several match, the first one returned is used.
        var activity = await context.TimeSheetActivities
            .Where(a => a.Name == row.ActivityName && a.SubProject.Name == row.SubProjectName && a.SubProject.Project.Name == row.ProjectName)
            .Select(a => new { a.Id, a.SubProjectId, a.SubProject.ProjectId })
            .FirstOrDefaultAsync(cancellationToken).ConfigureAwait(false);
        if (activity is null)
            problems.Add($"активность \"{row.ActivityName}\" этапа \"{row.SubProjectName}\" проекта \"{row.ProjectName}\" не найдена");

        if (problems.Count > 0)
        {
            // A repeated RowId overwrites the earlier row's message.
            errors[row.RowId] = string.Join("; ", problems);
            return null;
        }

        return new TimeSheet
        {
            AuthorId = authorId!,
            CreatedDate = dateTimeService.Now.DateTime,
            TimeSheetDate = date,
            ProjectId = activity!.ProjectId,
            SubProjectId = activity.SubProjectId,
            ActivityId = activity.Id,
            Description = row.Description,
            Hours = row.Hours,
            Status = (int)TimeSheetStatus.Created
        };
    }
}
