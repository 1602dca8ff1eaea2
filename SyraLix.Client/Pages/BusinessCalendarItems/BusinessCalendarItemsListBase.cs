/*
 * Configures the shared list CRUD page for business calendar days: the OData route, the fields
 * fetched and the newest-first order. Editing copies a day's fields into an update command, while
 * the create command is left empty. GenerateData asks for confirmation and has the service
 * regenerate a whole year. It then reports the result and reloads the grid from its first page.
 */
using SyraLix.Client.Services.Notifications;
using SyraLix.Services.Shared.BusinessCalendarItems;
using SyraLix.Shared.Models.BusinessCalendarItems;
using Microsoft.AspNetCore.Components;
using Radzen;

namespace SyraLix.Client.Pages.BusinessCalendarItems;

public class BusinessCalendarItemsListBase : BaseListCrudPage<
    BusinessCalendarItemModel,
    BusinessCalendarItemCreateCommand,
    BusinessCalendarItemUpdateCommand>
{
    protected override string ObjectTitle => "Производственный календарь";

    protected override string ObjectODataControllerRoute => "BusinessCalendarItemsOdata";

    protected override string ObjectControllerRoute => "BusinessCalendarItems";

    protected override string SelectFieldsExpression => "Id,Year,Month,Day,Hours";

    /// <summary>
    /// Sorting by year, then month, then day, all descending, puts the latest day at the top.
    /// </summary>
    protected override string DefaultOrderbyExpression => "Year desc, Month desc, Day desc";

    [Inject]
    private IBusinessCalendarItemService BusinessCalendarItemService { get; set; }

    /// <summary>
    /// Дни не создаются по одному: их создает генерация года.
    /// </summary>
    protected override BusinessCalendarItemCreateCommand PrepareCreateModel(BusinessCalendarItemModel model) => new();

    /// <summary>
    /// Only year, month, day and hours are copied, and the Id is not carried into the command.
    /// </summary>
    protected override BusinessCalendarItemUpdateCommand PrepareUpdateModel(BusinessCalendarItemModel model)
    {
        return new()
        {
            Year = model.Year,
            Month = model.Month,
            Day = model.Day,
            Hours = model.Hours
        };
    }

    protected async Task GenerateData()
    {
        // Подтверждаем
        if (true != await dialogService.Confirm($"Вы уверены, что хотите сгенерировать данные на {YearToGenerateData} год? Все существующие данные будут сброшены на значения по умолчанию!",
            "Генерация данных", new ConfirmOptions { OkButtonText = "Да", CancelButtonText = "Нет" }))
        {
            // Reached when the user picks No or closes the dialog, because Confirm then yields
            // false or null and only true passes.
            return;
        }

        var command = new BusinessCalendarItemGenerateDataForYearCommand
        {
            Year = YearToGenerateData
        };

        var result = await BusinessCalendarItemService.GenerateDataForYearAsync(command);
        if (result.IsSuccessStatus)
        {
            NotificationService.SendSuccess(result.ResultInfo.Title, result.ResultInfo.Message);
            await Grid.FirstPage(true);
        }
        else
        {
            NotificationService.SendError(result.ResultInfo.Title, result.ResultInfo.Message);
        }
    }

    /// <summary>
    /// Defaults to the current year when the page is created. The value is read when GenerateData
    /// builds its command.
    /// </summary>
    protected int YearToGenerateData { get; set; } = DateTime.Now.Year;
}
