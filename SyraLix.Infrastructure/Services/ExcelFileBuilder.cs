/*
 * Turns time sheets and cash flow items into single-sheet Excel workbooks and reads time sheet
 * rows back from an uploaded workbook. Both exports go through Build, which writes a bold header
 * row and then one row per item in column order. Import reads only the first seven cells of each
 * row, matching the first seven export columns, so the two must change together.
 */
using System.Globalization;
using ClosedXML.Excel;
using Extensions;
using SyraLix.Application.Common.Interfaces;
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.CashFlowItems;
using SyraLix.Shared.Models.TimeSheets;

namespace SyraLix.Infrastructure.Services;

/// <summary>
/// Файлы Excel (ClosedXML). Таймшиты выгружаются и загружаются с одними и теми же первыми семью колонками.
/// </summary>
public sealed class ExcelFileBuilder : IExcelFileBuilder
{
    /// <summary>
    /// Used with the invariant culture, this format writes the same date text whatever the server
    /// culture is.
    /// </summary>
    private const string DateFormat = "dd.MM.yyyy";

    private static readonly string[] TimeSheetColumns =
        ["Дата", "E-mail", "Проект", "Этап", "Активность", "Описание", "Часы", "Автор", "Статус", "Задача"];

    private static readonly string[] CashFlowItemColumns =
        ["Дата оплаты", "Наименование", "Статья", "Приход/расход", "Сумма", "Статус", "Приоритет", "Организация", "Проект", "Этап"];

    public byte[] BuildTimeSheetsFile(IEnumerable<TimeSheet> timeSheets)
    {
        // When there is no middle name the joined author name ends in a space, which Trim removes.
        return Build("TimeSheets", TimeSheetColumns, timeSheets.Select(ts => new object?[]
        {
            ts.TimeSheetDate.ToString(DateFormat, CultureInfo.InvariantCulture), ts.Author?.Email, ts.Project?.Name,
            ts.SubProject?.Name, ts.Activity?.Name, ts.Description, ts.Hours,
            ts.Author == null ? null : $"{ts.Author.LastName} {ts.Author.FirstName} {ts.Author.MidName}".Trim(),
            ((TimeSheetStatus)ts.Status).GetDescription(), ts.ExternalTaskId
        }));
    }

    public IEnumerable<TimeSheetImportModel> GetTimeSheetsFromFile(string data)
    {
        // Accepts either raw Base64 or a data URL, dropping everything up to the first comma.
        var base64 = data.Contains(',') ? data[(data.IndexOf(',') + 1)..] : data;
        using var stream = new MemoryStream(Convert.FromBase64String(base64));
        using var workbook = new XLWorkbook(stream);
        var sheet = workbook.Worksheet(1);
        var result = new List<TimeSheetImportModel>();
        // Skips the header row; RowsUsed also skips blank rows, while RowId keeps the sheet's own
        // row number rather than the position in the result.
        foreach (var row in sheet.RowsUsed().Skip(1))
        {
            // Date cells are reformatted to dd.MM.yyyy, while text cells pass through trimmed and
            // unparsed.
            var date = row.Cell(1);
            // A non-numeric or empty hours cell imports as 0 instead of throwing, and Description
            // is the only text field left untrimmed.
            result.Add(new TimeSheetImportModel
            {
                RowId = row.RowNumber(),
                TimeSheetDate = date.DataType == XLDataType.DateTime
                    ? date.GetDateTime().ToString(DateFormat, CultureInfo.InvariantCulture)
                    : date.GetString().Trim(),
                UserEmail = row.Cell(2).GetString().Trim(),
                ProjectName = row.Cell(3).GetString().Trim(),
                SubProjectName = row.Cell(4).GetString().Trim(),
                ActivityName = row.Cell(5).GetString().Trim(),
                Description = row.Cell(6).GetString(),
                Hours = row.Cell(7).TryGetValue(out decimal hours) ? hours : 0
            });
        }

        return result;
    }

    public byte[] BuildCashFlowItemsFile(IEnumerable<CashFlowItem> items)
    {
        return Build("CashFlowItems", CashFlowItemColumns, items.Select(i => new object?[]
        {
            i.PaymentDate.ToString(DateFormat, CultureInfo.InvariantCulture), i.Name, i.Activity?.Name,
            i.Activity == null ? null : i.Activity.IsIncome ? "Приход" : "Расход", i.Amount,
            ((CashFlowItemStatus)i.Status).GetDescription(), i.Priority, i.Organization?.Name, i.Project?.Name, i.SubProject?.Name
        }));
    }

    private static byte[] Build(string sheetName, string[] columns, IEnumerable<object?[]> rows)
    {
        using var workbook = new XLWorkbook();
        var sheet = workbook.Worksheets.Add(sheetName);
        for (var c = 0; c < columns.Length; c++)
        {
            // Cells are 1-based, so array index 0 goes to column 1.
            sheet.Cell(1, c + 1).Value = columns[c];
        }

        var r = 2;
        foreach (var row in rows)
        {
            for (var c = 0; c < row.Length; c++)
            {
                // FromObject maps each value by its runtime type, and a null becomes a blank cell.
                sheet.Cell(r, c + 1).Value = XLCellValue.FromObject(row[c]);
            }

            r++;
        }

        sheet.Row(1).Style.Font.Bold = true;
        // Widths are fitted after all rows are written, so they cover the data as well as the
        // headers.
        sheet.Columns().AdjustToContents();
        using var stream = new MemoryStream();
        workbook.SaveAs(stream);
        return stream.ToArray();
    }
}
