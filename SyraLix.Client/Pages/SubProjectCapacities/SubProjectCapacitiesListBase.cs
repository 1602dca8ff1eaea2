using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using SyraLix.Shared.Models.SubProjectCapacities;

namespace SyraLix.Client.Pages.SubProjectCapacities
{
    /// <summary>
    /// Компонент вывода списка объектов с возможностью его редактирования
    /// </summary>
    public class SubProjectCapacitiesListBase : BaseListCrudPage<SubProjectCapacityModel, SubProjectCapacityCreateCommand, SubProjectCapacityUpdateCommand>
    {
        /// <summary>
        /// Идентификатор подпроекта
        /// </summary>
        [Parameter]
        public long SubProjectId { get; set; }

        /// <summary>
        /// Фильтр выборки при вызове выпадающего списка услуг
        /// </summary>
        protected string ActivityDefaultFilter { get; set; }

        /// <summary>
        /// Таблица выпадающего списка услуг
        /// </summary>
        protected Components.DictionaryDropDownDataGrid ActivitiesGrid { get; set; }

        /// <summary>
        /// Маршрут вызова методов класса контроллера для получения данных с сервера
        /// </summary>
        protected override string ObjectODataControllerRoute => "SubProjectCapacitiesOdata";

        /// <summary>
        /// Выражение для отбора полей объектов, которые нужно получить с сервера
        /// </summary>
        protected override string SelectFieldsExpression => "Id,HoursPerDay,PricePerHour,ActivityId,ActivityName,UserId,UserName,SubProjectId,SubProjectName,StartDate,EndDate";

        /// <summary>
        /// Выражение сортировки объектов по умолчанию
        /// </summary>
        protected override string DefaultOrderbyExpression => "Id";

        /// <summary>
        /// Заголовок вывода списка объектов
        /// </summary>
        protected override string ObjectTitle => "Емкость этапа";

        /// <summary>
        /// Маршрут вызова методов класса контроллера
        /// </summary>
        protected override string ObjectControllerRoute => "SubProjectCapacities";

        /// <summary>
        /// Выполняем задачи, связанные с обработкой установленных параметров
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            // The base parameter handling finishes before the subproject filter is applied.
            await base.OnParametersSetAsync();

            await SetDefaultFilterAsync();
        }

        /// <summary>
        /// Возвращает объект, содержащий данные модели вывода списка объектов модели, используемой для редактирования объекта
        /// </summary>
        /// <param name="model">Модель вывода списка объектов</param>
        protected override SubProjectCapacityUpdateCommand PrepareUpdateModel(SubProjectCapacityModel model)
        {
            // SubProjectId comes from the component parameter, not from the row, so an edited row
            // always stays bound to the subproject this list shows.
            var modelCommand = new SubProjectCapacityUpdateCommand()
            {
                Id = model.Id,
                HoursPerDay = model.HoursPerDay,
                PricePerHour = model.PricePerHour,
                StartDate = model.StartDate,
                EndDate = model.EndDate,
                ActivityId = model.ActivityId,
                UserId = model.UserId,
                SubProjectId = SubProjectId
            };

            return modelCommand;
        }

        /// <summary>
        /// Возвращает объект, содержащий данные модели вывода списка объектов модели, используемой для создания объекта
        /// </summary>
        /// <param name="model">Модель вывода списка объектов</param>
        protected override SubProjectCapacityCreateCommand PrepareCreateModel(SubProjectCapacityModel model)
        {
            // There is no Id here. SubProjectId is taken from the parameter, so a new row is
            // attached to the current subproject even if the row model does not carry it.
            var modelCommand = new SubProjectCapacityCreateCommand()
            {
                HoursPerDay = model.HoursPerDay,
                PricePerHour = model.PricePerHour,
                StartDate = model.StartDate,
                EndDate = model.EndDate,
                ActivityId = model.ActivityId,
                UserId = model.UserId,
                SubProjectId = SubProjectId
            };

            return modelCommand;
        }

        /// <summary>
        /// Установить фильтры по умолчанию
        /// </summary>
        private async Task SetDefaultFilterAsync()
        {
            // Zero or a negative id means no subproject has been given. Both filters keep their
            // previous values and nothing is reloaded.
            if (SubProjectId <= 0)
            {
                return;
            }

            // This is an OData filter expression. For example, SubProjectId 42 gives "SubProjectId
            // eq 42". The activity dropdown and the list use the same condition.
            ActivityDefaultFilter = $"{nameof(SubProjectCapacityModel.SubProjectId)} eq {SubProjectId}";
            DefaultFilter = $"{nameof(SubProjectCapacityModel.SubProjectId)} eq {SubProjectId}";
            // Grid is null until the component reference has been captured. In that case only the
            // filter is stored, and later loads pick it up.
            if (Grid is not null)
            {
                await Grid.Reload();
            }
        }
    }
}
