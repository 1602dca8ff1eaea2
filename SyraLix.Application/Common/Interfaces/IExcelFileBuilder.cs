/*
 * Builds spreadsheet files as byte arrays from timesheets or cash-flow items, and parses timesheet
 * import models from string data.
 */
using SyraLix.Domain.Core.Entities;
using SyraLix.Shared.Models.TimeSheets;

namespace SyraLix.Application.Common.Interfaces;

public interface IExcelFileBuilder
{
	byte[] BuildTimeSheetsFile(
		IEnumerable<TimeSheet> timeSheets);

	IEnumerable<TimeSheetImportModel> GetTimeSheetsFromFile(
		string data);

	byte[] BuildCashFlowItemsFile(
		IEnumerable<CashFlowItem> items);
}
