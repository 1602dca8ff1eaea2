using SyraLix.Services.Shared.Extensions;
using SyraLix.Shared.Models;
using Microsoft.AspNetCore.Components;
using Radzen;
using System.Text.Json;

namespace SyraLix.Client.Pages;

/// <summary>
/// Базовая страница с выводом коллекции и возможностью CRUD операций
/// </summary>
/// <typeparam name="TModel">Тип объекта</typeparam>
/// <typeparam name="TCreateModel">Тип объекта для создания</typeparam>
/// <typeparam name="TUpdateModel">Тип объекта для обновления</typeparam>
public abstract class BaseListCrudPage<TModel, TCreateModel, TUpdateModel> : BaseListPage<TModel>
    where TModel : BaseModel, new()
    where TCreateModel : new()
    where TUpdateModel : new()
{
    /// <summary>
    /// Роут метода создания объекта (по умолчанию "Create")
    /// </summary>
    protected virtual string CreateActionServiceRoute { get; set; } = "Create";

    /// <summary>
    /// Роут метода обновления объекта (по умолчанию "Update")
    /// </summary>
    protected virtual string UpdateActionServiceRoute { get; set; } = "Update";

    /// <summary>
    /// Роут метода удаления объекта (по умолчанию "Delete")
    /// </summary>
    protected virtual string DeleteActionServiceRoute { get; set; } = "Delete";

    /// <summary>
    /// Подготовка модели для обновления на основе модели объекта
    /// </summary>
    /// <param name="model">Модель объекта</param>
    protected abstract TUpdateModel PrepareUpdateModel(TModel model);

    /// <summary>
    /// Подготовка модели для создания на основе модели объекта
    /// </summary>
    /// <param name="model">Модель объекта</param>
    protected abstract TCreateModel PrepareCreateModel(TModel model);

    /// <summary>
    /// Сервис диалоговых окон
    /// </summary>
    [Inject]
    protected DialogService dialogService { get; set; }

    /// <summary>
    /// Объект для создания (для грида)
    /// </summary>
    protected TModel ObjectToInsert { get; set; }
    /// <summary>
    /// Вставить запись в грид 
    /// </summary>
    protected async Task InsertRow()
    {
        // ObjectToInsert is set first. The add button stays disabled while it is non-null, so only
        // one unsaved row can exist at a time.
        await InitObjectToInsert();
        await Grid.InsertRow(ObjectToInsert);
        // Counts the unsaved row so the pager matches the grid. CancelEdit takes it back off.
        Count++;
    }
    /// <summary>
    /// Инициализация объекта создания
    /// </summary>
    protected virtual async Task InitObjectToInsert()
    {
        // Override to prefill a new row. This runs before the row enters the grid.
        ObjectToInsert = new TModel();
    }
    /// <summary>
    /// Отменить изменения в объекте в гриде
    /// </summary>
    /// <param name="model">Модель объекта</param>
    protected void CancelEdit(TModel model)
    {
        // Only the pending new row changes Count. Cancelling an existing row just restores its
        // values.
        if (model.Equals(ObjectToInsert))
        {
            ObjectToInsert = null;
            Count--;
        }

        Grid.CancelEditRow(model);
    }
    /// <summary>
    /// Актиация редактирования
    /// </summary>
    /// <param name="model">Модель объекта</param>
    protected async Task EditRow(TModel model)
    {
        await EditRowStart(model);
        await Grid.EditRow(model);
    }
    /// <summary>
    /// Действия при открытии объекта на редактирование
    /// </summary>
    /// <param name="model">Модель объекта</param>
    protected virtual async Task EditRowStart(TModel model)
    {

    }
    /// <summary>
    /// Подтвердить изменения в объекте
    /// </summary>
    /// <param name="model">Модель объекта</param>
    protected async Task SaveRow(TModel model)
    {
        if (model.Equals(ObjectToInsert))
        {
            // Cleared before UpdateRow, so the add button is enabled again once the row is
            // submitted.
            ObjectToInsert = null;
        }

        // Runs before UpdateRow. UpdateRow raises RowCreate or RowUpdate, so the request carries
        // the adjusted values.
        SaveRowBeforeUpdate(model);
        await Grid.UpdateRow(model);
    }
    /// <summary>
    /// Действия с объектом перед его сохранением в БД
    /// Например, может быть корректировка сумм в ТШ
    /// </summary>
    /// <param name="model">Модель объекта</param>
    protected virtual void SaveRowBeforeUpdate(TModel model)
    {

    }
    /// <summary>
    /// Обновить объект
    /// </summary>
    /// <param name="model">Обновляемый объект</param>
    protected async Task OnUpdateRow(TModel model)
    {
        if (model.Equals(ObjectToInsert))
        {
            ObjectToInsert = null;
        }

        var updateModel = PrepareUpdateModel(model);

        ApiResponseModel<TModel> resultApiResult = await _httpClient.PostAsync<TUpdateModel, TModel>(updateModel, $"{ObjectControllerRoute}/{UpdateActionServiceRoute}", ObjectTitle).ConfigureAwait(false);
        // The grid reloads on failure as well, which replaces the rejected edits with the server's
        // values.
        if (resultApiResult.IsSuccessStatus)
        {
            // Перезагрузка данных
            await Grid.Reload();

            NotificationService.SendSuccess(resultApiResult.ResultInfo.Title, resultApiResult.ResultInfo.Message);
        }
        else
        {
            await Grid.Reload();

            NotificationService.SendError(resultApiResult.ResultInfo.Title, resultApiResult.ResultInfo.Message);
        }
    }

    /// <summary>
    /// Удаление объекта
    /// </summary>
    /// <param name="model">Модель объекта</param>
    protected async Task DeleteRow(TModel model)
    {
        bool? confirmResult = await dialogService.Confirm("Вы уверены что хотите удалить запись?", "Удаление", new ConfirmOptions() { OkButtonText = "Да", CancelButtonText = "Нет" });
        // A dialog closed without a choice returns null, which is treated as "no".
        if (confirmResult != true)
        {
            return;
        }

        if (model.Equals(ObjectToInsert))
        {
            ObjectToInsert = null;
        }

        // A row that is not among the loaded objects exists only in the grid, so it is dropped
        // without a request.
        if (Objects.Contains(model))
        {
            ApiResponseModel<TModel> resultApiResult = await _httpClient.DeleteAsync<TModel>($"{ObjectControllerRoute}/{DeleteActionServiceRoute}/{model.Id}", ObjectTitle).ConfigureAwait(false);
            if (resultApiResult.IsSuccessStatus)
            {
                // Returns to the first page with a reload, so Count and paging come from the
                // server after the row is gone.
                await Grid.FirstPage(true);

                NotificationService.SendSuccess(resultApiResult.ResultInfo.Title, resultApiResult.ResultInfo.Message);
            }
            else
            {
                NotificationService.SendError(resultApiResult.ResultInfo.Title, resultApiResult.ResultInfo.Message);
            }
        }
        else
        {
            Grid.CancelEditRow(model);
        }
    }
    /// <summary>
    /// Создание объекта
    /// </summary>
    /// <param name="model">Модель объекта</param>
    protected async Task OnCreateRow(TModel model)
    {
        var createModel = PrepareCreateModel(model);

        ApiResponseModel<TModel> resultApiResult = await _httpClient.PostAsync<TCreateModel, TModel>(createModel, $"{ObjectControllerRoute}/{CreateActionServiceRoute}", ObjectTitle).ConfigureAwait(false);
        if (resultApiResult.IsSuccessStatus)
        {
            NotificationService.SendSuccess(resultApiResult.ResultInfo.Title, resultApiResult.ResultInfo.Message);

            await Grid.FirstPage(true);
        }
        else
        {
            // Removes the unsaved row from the grid. The entered values are lost.
            Grid.CancelEditRow(model);

            NotificationService.SendError(resultApiResult.ResultInfo.Title, resultApiResult.ResultInfo.Message);
        }
    }
}
