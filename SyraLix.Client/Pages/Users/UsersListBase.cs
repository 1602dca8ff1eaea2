/*
 * Drives the paged users grid and its row actions. The grid calls LoadData with paging, filter and
 * sort arguments, which are forwarded to the user service. The returned page fills Objects and
 * Count, while IsLoading is set for the duration of the request. EditRow and InsertRow navigate to
 * the edit and add forms, and CellRender colours the lockout column. LockUser and UnlockUser send
 * a command, show a notification and reload the grid from its first page.
 */
using SyraLix.Client.Pages.Components;
using SyraLix.Client.Services.Notifications;
using SyraLix.Client.Services.Users;
using SyraLix.Shared.Models;
using SyraLix.Shared.Models.Users;
using Microsoft.AspNetCore.Components;
using Radzen;

namespace SyraLix.Client.Pages.Users
{
    public class UsersListBase : ComponentBase
    {
        [Inject]
        private IUserWasmService UserService { get; set; }
        [Inject]
        private IUINotificationService NotificationService { get; set; }
        [Inject]
        private NavigationManager NavigationManager { get; set; }

        /// <summary>
        /// LockUser and UnlockUser call FirstPage on this grid, so it must be assigned before a
        /// lock or unlock completes.
        /// </summary>
        protected RadzenDataGridEx<UserModel> Grid { get; set; }

        /// <summary>
        /// список объектов для вывода в таблице
        /// </summary>
        protected ODataEnumerable<UserModel> Objects { get; set; }

        /// <summary>
        /// Кол-во записей в таблице с учетом фильтра и сортировки но без учета пэйджирования
        /// </summary>
        protected int Count { get; set; }

        /// <summary>
        /// Имеет значение TRUE если таблица в режиме загрузки. Может быть полезно для отображения сообщения "загрузка данных, секунду..." 
        /// </summary>
        protected bool IsLoading { get; set; }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
        }

        protected void EditRow(UserModel model)
        {
            if (model == null)
            {
                return;
            }

            // The route is built from the user's Id, e.g. an Id of 42 gives /edituser/42.
            NavigationManager.NavigateTo($"/edituser/" + model.Id, false, false);
        }

        /// <summary>
        /// Insert row
        /// </summary>
        protected void InsertRow()
        {
            NavigationManager.NavigateTo($"/adduser", false, false);
        }

        public async Task LoadData(LoadDataArgs args)
        {
            if (args == null)
            {
                return;
            }

            IsLoading = true;

            // A missing Skip becomes 0 and a missing Top becomes ClientPagesConstants.DataGridTop;
            // the filter and order strings are passed as received.
            var apiResponseResult = await UserService.GetItemsAsync(args.Skip.GetValueOrDefault(), args.Top.GetValueOrDefault(ClientPagesConstants.DataGridTop), args.Filter, args.OrderBy);

            if (apiResponseResult.IsSuccessStatus)
            {
                Objects = apiResponseResult.EntityResult.Data.AsODataEnumerable();
                Count = apiResponseResult.EntityResult.Count;
            }
            else
            {
                // On failure, Objects and Count keep the previous page's values.
                NotificationService.SendError(apiResponseResult.ResultInfo.Title, apiResponseResult.ResultInfo.Message, 15000);
            }

            IsLoading = false;
        }

        protected void CellRender(DataGridCellRenderEventArgs<UserModel> args)
        {
            // hightligh lock in red
            if (args.Column.Property == nameof(UserModel.LockoutEnd))
            {
                // Cells in the LockoutEnd column get the danger background whenever LockoutEnd has
                // any value, whatever the date, and the base background otherwise.
                args.Attributes.Add("style",
                    "background-color: " + (args.Data.LockoutEnd.HasValue ? "var(--rz-danger)" : "var(--rz-base-background-color)") + ";");
            }
        }

        protected async Task LockUser(UserModel userModel)
        {
            if (userModel == null)
                return;

            UserLockCommand command = new UserLockCommand()
            {
                Id = userModel.Id,
            };

            var response = await UserService.LockAsync(command);

            if (response.IsSuccessStatus)
            {
                NotificationService.SendSuccess(response.ResultInfo.Title, response.ResultInfo.Message, 4000);

                // FirstPage(true) moves to page one and forces a reload, so the LockoutEnd
                // colouring reflects the new lock.
                await this.Grid.FirstPage(true);
            }
            else
            {
                NotificationService.SendError(response.ResultInfo.Title, response.ResultInfo.Message, 15000);
            }
        }

        protected async Task UnlockUser(UserModel userModel)
        {
            if (userModel == null)
                return;

            UserUnlockCommand command = new UserUnlockCommand()
            {
                Id = userModel.Id,
            };

            var response = await UserService.UnlockAsync(command);

            if (response.IsSuccessStatus)
            {
                NotificationService.SendSuccess(response.ResultInfo.Title, response.ResultInfo.Message, 4000);

                // This is the same forced reload as after locking, so the lockout cell goes back
                // to the base colour.
                await this.Grid.FirstPage(true);
            }
            else
            {
                NotificationService.SendError(response.ResultInfo.Title, response.ResultInfo.Message, 15000);
            }
        }
    }
}
